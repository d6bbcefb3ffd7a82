using Ac.AppApi.Controllers.Interfaces;
using Ac.Mui;
using MineTra.BimTree.Commands;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.BimTree.Commands
{
    /// <summary>
    /// Starts the modeless modify-elements window; Core handles the action.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CommandModifyElementsManyModless : IExternalCommand, ISmartRevitAppWithResult
    {
        /// <summary>
        /// message and elements are never read, so Revit receives no failure text from this command
        /// and the current selection is not passed on.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Start(commandData.Application);
        }

        public Result Start(UIApplication UiApp)
        {
            // The action string and the localization key are the same text, so renaming the
            // command means changing both.
            var core = new Core
            {
                uiApp = UiApp,
                action = "CommandModifyElementsManyModless",
                TransactionName = Localization.GetString("CommandModifyElementsManyModless"),
                actionParam = ""
            };
            core.Start();
            // Result is read only after Start returns, so it reflects whatever Core set during
            // that call.
            return core.Result;
        }
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            // Returns true for every document state and selection, so nothing here ever disables
            // the command.
            return true;
        }
    }
}
