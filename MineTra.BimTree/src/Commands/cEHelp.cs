/*
 * Command that opens the help page through HttpLinkLauncher. It also has a static resolver for the
 * help address, which the ribbon buttons, the About command and the main window's help command use
 * as well.
 */
using MineTra.BimTree.Properties;
using MineTra.Utilities.WebUtils;

using FormAbout = MineTra.CommonControls.About.FormAbout;
using MineTra.Utilities.AppDomainUtils;

namespace MineTra.BimTree.Commands
{
    using Autodesk.Revit.Attributes;
    using Ac.AppApi.Controllers.Interfaces;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class cEHelp : IExternalCommand, ISmartRevitAppWithResult
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return this.Start(commandData.Application);
        }

        public Result Start(UIApplication UiApp)
        {
            HttpLinkLauncher.OpenLink(GetHelpURL());
            return Result.Succeeded;
        }

        /// <summary>
        /// Resolves the address in priority order: first the app-domain configured help address,
        /// then the component's EHelpUrl parameter, then the fixed fallback. A null, empty or
        /// whitespace-only value at either of the first two stages moves on to the next stage.
        /// </summary>
        public static string GetHelpURL()
        {
            if (!string.IsNullOrWhiteSpace(ConfigAppDomain.GetHelpAdress(CurrentComponent.Component)))
            {
                return ConfigAppDomain.GetHelpAdress(CurrentComponent.Component);
            }

            if (!string.IsNullOrWhiteSpace(CurrentComponent.Component.Parameters.GetValue("EHelpUrl")))
            {
                return CurrentComponent.Component.Parameters.GetValue("EHelpUrl");
            }

            return "http://www.vendor.example/products/bim-solutions/bim-tree-manager/e-help/";
        }


    }
}
