using Autodesk.Revit.UI;

namespace Ac.AppApi.Controllers.Interfaces
{
    /// <summary>
    /// An application command that a launcher (ribbon or docked menu) can start directly.
    /// </summary>
    public interface ISmartRevitAppWithResult
    {
        Result Start(UIApplication UiApp);
    }
}
