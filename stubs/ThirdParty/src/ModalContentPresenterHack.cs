// Stand-in for the ModalContentPresenter WPF control library (namespace ModalContentPresenter).
namespace ModalContentPresenter
{
    /// <summary>
    /// Constructed only to load this assembly.
    /// </summary>
    public class ModalContentPresenterHack
    {
    }
}
