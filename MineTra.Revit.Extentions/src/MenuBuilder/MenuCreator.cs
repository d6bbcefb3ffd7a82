using System;
using System.Linq;
using Autodesk.Revit.UI;

namespace MineTra.Revit.MenuBuilder
{
    /// <summary>
    /// Creates a panel's ribbon tab and panel.
    /// </summary>
    public static class MenuCreator
    {
        /// <summary>
        /// A blank tab name puts the panel on the Add-Ins tab. A tab or panel of the same name that
        /// already exists (another add-in of the package made it) is reused.
        /// </summary>
        public static void Create(UIControlledApplication application, Panel panel, string ribbonTabName)
        {
            if (string.IsNullOrWhiteSpace(ribbonTabName))
            {
                panel.CreatedPanel = application.GetRibbonPanels().FirstOrDefault(p => p.Name == panel.Name)
                    ?? application.CreateRibbonPanel(panel.Name);
            }
            else
            {
                try
                {
                    application.CreateRibbonTab(ribbonTabName);
                }
                catch (ArgumentException)
                {
                    // The tab exists already.
                }
                panel.CreatedPanel = application.GetRibbonPanels(ribbonTabName).FirstOrDefault(p => p.Name == panel.Name)
                    ?? application.CreateRibbonPanel(ribbonTabName, panel.Name);
            }
        }
    }
}
