using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.ElementExtentions;
using MineTra.Common.Excecutors.Implementations;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls;
using MineTra.Revit.Extentions.Common.Interfaces;
using MineTra.Revit.Extentions.Utilities;

namespace MineTra.Revit.Extentions.BID
{
    /// <summary>
    /// Opens the modeless modify window (MODIFY2_TEST) for prompted categories or the selection.
    /// Its queue, which the dashboard shares, runs the windows' model edits through a Revit
    /// external event.
    /// </summary>
    public class Runner
    {
        private static ActionExecutor _executor;
        private readonly UIApplication _uiApp;
        private readonly string _transactionName;

        public bool enableMultipleCategories;
        public bool CheckForScheduleColumns;
        public bool HideProgress;
        public MODIFY2_TEST modifyFormBimTreeModless;

        /// <summary>
        /// Runs in Revit's API context, where the external event of the queue can be created.
        /// </summary>
        public Runner(UIApplication uiApp, string transactionName)
        {
            _uiApp = uiApp;
            _transactionName = transactionName;
            GetExecutor();
        }

        /// <summary>
        /// The queue, created on the first call, which must be in Revit's API context.
        /// </summary>
        internal static ActionExecutor GetExecutor()
        {
            return _executor ?? (_executor = new ActionExecutor(null));
        }

        /// <summary>
        /// Queues task to run in Revit's API context.
        /// </summary>
        public static void EnqueueTask(Action task, string taskName)
        {
            GetExecutor().Execute(app => task());
        }

        /// <summary>
        /// Opens the window for elements (null: the selection, else prompted categories unless
        /// onlySelected) with controller's grid menu, captioned with the transaction name; the
        /// window's grid refreshes after changes of its elements. Cancelled when there is nothing to show.
        /// </summary>
        public Result ModifyElementsModless(IModifyElementsController2 controller, string libraryPath, List<Element> elements, bool onlySelected)
        {
            var doc = _uiApp.ActiveUIDocument.Document;
            elements = elements ?? SelectionUtils.GetSelectedElements(_uiApp.ActiveUIDocument);
            if (elements.Count == 0 && !onlySelected)
            {
                var categories = new ModifyElementsCategories(new DocumentContainer(_uiApp)) { MultiSelect = enableMultipleCategories };
                if (!categories.PromptSelectCategory())
                {
                    return Result.Cancelled;
                }
                elements = categories.SelectedCategories.SelectMany(c => CollectorUtils.GetInstancesOfCategory(doc, c.Id)).ToList();
            }
            if (elements.Count == 0)
            {
                return Result.Cancelled;
            }

            var names = elements.Select(e => e.Category?.Name).Distinct().ToList();
            var key = names.Count == 1 ? names[0] : "_Default";
            var browser = new ElementBrowserModify2 { selectedParametersFileName = "spm_" + key + ".xml", groupingFileName = "groupingm_spm_" + key + ".xml" };
            browser.Init(_uiApp, elements);
            browser.bidBrowser.LibraryLocation = libraryPath;
            var form = new MODIFY2_TEST { FormMultiConfigurationController = new MultiConfigurationController2("BID_MMC01"), Text = _transactionName };
            form.SetBrowser(browser);
            controller.InitController(ref browser);
            modifyFormBimTreeModless = form;

            ModifyModlessTriger.RegisterUpdater(_uiApp.ActiveAddInId);
            Action<Document, List<ElementId>> refresh = (changed, ids) =>
            {
                if (changed == doc && browser._allElements.Any(i => ids.Contains(i.Id)))
                {
                    form.BeginInvoke(new Action(browser.RefreshData));
                }
            };
            ModifyModlessTriger.ElementsChanged += refresh;
            form.FormClosed += (s, e) => ModifyModlessTriger.ElementsChanged -= refresh;

            if (HideProgress)
            {
                ProgressUtilities.Hide();
            }
            form.Show();
            return Result.Succeeded;
        }
    }
}
