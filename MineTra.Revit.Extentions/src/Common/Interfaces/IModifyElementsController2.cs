using MineTra.Revit.Extentions.Common.Controls;

namespace MineTra.Revit.Extentions.Common.Interfaces
{
    /// <summary>
    /// A controller that adds its commands to an element browser's grid menu.
    /// </summary>
    public interface IModifyElementsController2
    {
        void InitController(ref ElementBrowserModify2 elementBrowser);
    }
}
