using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Interfaces;

namespace MineTra.Revit.Extentions.BID
{
    /// <summary>
    /// Opens the modeless modify window (MODIFY2_TEST) for prompted categories or the selection;
    /// its queue runs the window's model edits through a Revit external event. Placeholder until
    /// the modify-window job lands.
    /// </summary>
    public class Runner
    {
        public bool enableMultipleCategories;
        public bool CheckForScheduleColumns;
        public bool HideProgress;
        public MODIFY2_TEST modifyFormBimTreeModless;

        public Runner(UIApplication uiApp, string transactionName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Queues task to run in Revit's API context.
        /// </summary>
        public static void EnqueueTask(Action task, string taskName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Opens the window for elements (null: prompted categories, or the selection when
        /// onlySelected) with controller's grid menu.
        /// </summary>
        public Result ModifyElementsModless(IModifyElementsController2 controller, string libraryPath, List<Element> elements, bool onlySelected)
        {
            throw new NotSupportedException();
        }
    }
}
