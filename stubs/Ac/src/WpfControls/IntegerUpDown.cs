// Stand-in for the maker's WPF controls library (namespace Ac.WpfControls): called members only.
namespace Ac.WpfControls
{
    /// <summary>
    /// The framework's numeric up/down control; constructed to load the WPF controls' assembly.
    /// </summary>
    public class IntegerUpDown
    {
    }
}
