// Stand-in for the maker's add-in API (namespace Ac.AppApi: docked menu): called members only.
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
