/*
 * Revit add-in entry point. On startup it resets the UI culture and stops with Failed if the
 * package and software check does not pass. Otherwise it sets the UI language, with "en" as the
 * default, and builds the ribbon. On shutdown it unregisters an updater keyed to this add-in's id.
 */
using MineTra.BimTree.Menu;
using Autodesk.Revit.UI;

namespace MineTra.BimTree.Applications
{
    using Ac.Mui;
    using MineTra.BimTree.Menu;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Resources = MineTra.BimTree.Properties.Resources;
    using MineTra.Utilities.AppDomainUtils;

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class StartUp : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
            if (CheckCurrentPackageAndSoftware.Check() == false)
            {
                return Result.Failed;
            }
            Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
            // Set before CreateMenu.Create because CreateRibbon only runs the update-version
            // check, and overwrites commandUpdate.UpdateUrl, when this flag is true.
            CreateMenu.InitializedFromRevitStartUp = true;
            CreateMenu.Create(application);

            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls.ModifyModlessTriger.UnregisterUpdater(application.ActiveAddInId);
            return Result.Succeeded;
        }
    }
}
