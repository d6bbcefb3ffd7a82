/*
 * Shows the About dialog. It sets the UI language, with "en" as the default, and initializes
 * app-domain configuration with the product and sub-product names and the help address. It then
 * resets the culture and passes the installed package, the package, the component id and a
 * localized label to the About form.
 */
using Ac.AppApi.Controllers.Interfaces;
using Ac.Mui;
using MineTra.BimTree.Commands;
using MineTra.BimTree.Properties;
using MineTra.CommonControls.About;
using MineTra.Utilities.AppDomainUtils;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.BimTree.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class commandAbout : IExternalCommand, ISmartRevitAppWithResult
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return this.Start(commandData.Application);
        }

        public Result Start(UIApplication UiApp)
        {
            Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
            ConfigAppDomain.InitAppDomain(Localization.Language, Properties.Resources.ApplicationData_ProductE1,
                Properties.Resources.ApplicationData_SubProductE1, cEHelp.GetHelpURL());

            Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
            // The label is looked up after the language is set above, so it uses that language.
            string LabelAboutText = Localization.GetString("labelAboutText");

            FormAbout.ShowAboutInfo(CurrentPackage.InstalledPackage, CurrentPackage.Package,
                CurrentComponentId.Id, LabelAboutText);
            return Result.Succeeded;
        }
    }
}
