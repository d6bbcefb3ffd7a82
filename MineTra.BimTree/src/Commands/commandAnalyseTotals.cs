/*
 * Command that hands the totals analysis to the shared Core runner. Core is identified by the
 * action string, has a localized transaction name and an empty parameter; the command returns
 * Core's Result after Start.
 */
using Ac.AppApi.Controllers.Interfaces;
using Ac.Mui;
using MineTra.BimTree.Commands;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.BimTree.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CommandAnalyseTotals : IExternalCommand, ISmartRevitAppWithResult
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return this.Start(commandData.Application);
        }

        public Result Start(UIApplication UiApp)
        {
            var core = new Core
            {
                uiApp = UiApp,
                action = "CommandAnalyseTotals",
                TransactionName = Localization.GetString("CommandAnalyseTotals"),
                actionParam = ""
            };
            core.Start();
            return core.Result;
        }
        /// <summary>
        /// Returns true for any application state and category set.
        /// </summary>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return true;
        }
    }
}
