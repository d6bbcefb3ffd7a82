using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using MineTra.Revit.Extentions.BIDGUI.CommandsController;

namespace MineTra.Revit.Extentions.BIDGUI.Forms
{
    /// <summary>
    /// Collects the model's (or the selection's) elements and shows them in a modeless
    /// FormBidData; its queue runs the window's model edits through a Revit external event.
    /// Placeholder until the BIM dashboard job lands.
    /// </summary>
    public class BidDataShowManger
    {
        public Dictionary<string, List<string>> FormDefaultGrouping { get; set; }
        public FormDialogType FormDialogType { get; set; }
        public BidDataCommandsController_Elements PredefinedCommandsController { get; set; }

        public BidDataShowManger(UIApplication uiApp)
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
        /// Reads the elements and builds the form; false when there is nothing to show.
        /// </summary>
        public bool InitBidDataForm(string libraryLocation, bool onlySelected)
        {
            throw new NotSupportedException();
        }

        public Result ShowBidData()
        {
            throw new NotSupportedException();
        }
    }
}
