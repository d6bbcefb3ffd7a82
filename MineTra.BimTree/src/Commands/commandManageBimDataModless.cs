/*
 * Command behind the main ribbon button and the first dockable menu item. It hands the manage-data
 * action to the shared Core runner and returns Core's Result.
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
    public class CommandManageBimDataModless : IExternalCommand, ISmartRevitAppWithResult
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Start(commandData.Application);
        }

        public Result Start(UIApplication UiApp)
        {
            var core = new Core
            {
                uiApp = UiApp,
                action = "CommandManageBimDataModless",
                TransactionName = Localization.GetString("CommandModifyElementsManyModless"),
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
