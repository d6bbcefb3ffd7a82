// Stand-in for the maker's add-in API (namespace Ac.AppApi: docked menu): called members only.
using Ac.AppApi.Models.Menu;
using Autodesk.Revit.UI;

namespace Ac.AppApi.Controllers.Interfaces
{
    /// <summary>
    /// Implemented by an add-in that offers its commands in the docked menu.
    /// </summary>
    public interface IDocableMenuCreator
    {
        DocableMenu CreateDocableAplicationMenus(UIApplication uiApp);
    }
}
