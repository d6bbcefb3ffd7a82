using System;
using System.Linq;
using Autodesk.Revit.UI;

namespace MineTra.Revit.MenuBuilder
{
    /// <summary>
    /// Creates a panel's ribbon tab and panel, then its command buttons.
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

            foreach (var command in panel.Commands)
            {
                command.CreatedButton = panel.CreatedPanel.AddItem(GetButtonData(command)) as PushButton;
                try
                {
                    SetImages(command);
                }
                catch
                {
                    // The images need WPF; the button stays without them.
                }
            }
        }

        private static PushButtonData GetButtonData(Command command)
        {
            return new PushButtonData(command.Name, command.Text, command.AssemblyPath, command.ClassName)
            {
                ToolTip = command.ToolTip ?? string.Empty,
                LongDescription = command.LongDescription
            };
        }

        private static void SetImages(Command command)
        {
            var button = command.CreatedButton;
            if (button == null)
                return;
            button.Image = command.LargeImage.BitmapToImageSource();
            button.LargeImage = command.LargeImage.BitmapToImageSource();
            button.ToolTipImage = command.ToolTipImage.BitmapToImageSource();
        }
    }
}
