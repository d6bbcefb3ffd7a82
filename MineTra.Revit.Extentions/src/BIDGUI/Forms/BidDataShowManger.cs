using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.BimTreeCore.Services.ElementsFilters;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions.BID;
using MineTra.Revit.Extentions.BIDGUI.CommandsController;

namespace MineTra.Revit.Extentions.BIDGUI.Forms
{
    /// <summary>
    /// Collects the model's (or the selection's) elements and shows them in a modeless
    /// FormBidData; the window's model edits go to the queue of the modify window's Runner.
    /// </summary>
    public class BidDataShowManger
    {
        private readonly UIApplication _uiApp;
        private FormBidData _form;

        public Dictionary<string, List<string>> FormDefaultGrouping { get; set; }
        public FormDialogType FormDialogType { get; set; }
        public BidDataCommandsController_Elements PredefinedCommandsController { get; set; }

        public BidDataShowManger(UIApplication uiApp)
        {
            _uiApp = uiApp;
            // The queue is created here, if not yet, in Revit's API context, as Revit requires.
            Runner.GetExecutor();
        }

        /// <summary>
        /// Queues task to run in Revit's API context.
        /// </summary>
        public static void EnqueueTask(Action task, string taskName)
        {
            Runner.EnqueueTask(task, taskName);
        }

        /// <summary>
        /// Reads the elements and builds the form; false when there is nothing to show.
        /// </summary>
        public bool InitBidDataForm(string libraryLocation, bool onlySelected)
        {
            var uiDoc = _uiApp.ActiveUIDocument;
            var elements = onlySelected
                ? SelectionUtils.GetSelectedElements(uiDoc)
                : ModelElementsFilter.GetModelElements(uiDoc.Document);
            if (elements.Count == 0)
            {
                return false;
            }
            _form = new FormBidData();
            var bidData = _form.BidData;
            bidData.DocumentHolder = new DocumentContainer(_uiApp, false, true);
            bidData.LibraryLocation = libraryLocation;
            bidData.GroupFields = FormDefaultGrouping.Values.SelectMany(x => x).ToList();
            bidData.BidDataHolder.SelectedParameters = ParameterInfo.CollectParameters(elements);
            bidData.LoadElements(elements);
            PredefinedCommandsController.Attach(bidData);
            return true;
        }

        public Result ShowBidData()
        {
            _form.Show();
            return Result.Succeeded;
        }
    }
}
