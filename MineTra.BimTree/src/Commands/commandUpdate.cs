/*
 * Opens the update download page. The address is the component's UpdateUrl parameter when that is
 * non-null; otherwise it is the static UpdateUrl, which CreateMenu overwrites at Revit startup.
 */
using MineTra.BimTree.Properties;
using MineTra.Utilities.WebUtils;

namespace MineTra.BimTree.Commands
{
    using Autodesk.Revit.Attributes;
    using Ac.AppApi.Controllers.Interfaces;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class commandUpdate : IExternalCommand, ISmartRevitAppWithResult
    {
        /// <summary>
        /// Mutable default; CreateRibbon replaces it with whatever address the version check writes
        /// back.
        /// </summary>
        public static string UpdateUrl = "http://www.vendor.example/BIM-Tree-download-page-001/";

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return this.Start(commandData.Application);
        }

        public Result Start(UIApplication UiApp)
        {
            HttpLinkLauncher.OpenLink(GetUpdateURL());
            return Result.Succeeded;
        }

        public static string GetUpdateURL()
        {
            // Only null is rejected here, unlike the help address, so an empty parameter value is
            // returned as it is.
            if (CurrentComponent.Component.Parameters.GetValue("UpdateUrl") != null)
            {
                return CurrentComponent.Component.Parameters.GetValue("UpdateUrl");
            }

            return UpdateUrl;
        }

    }
}
