using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BIDGUI.Forms;
using MineTra.Revit.Extentions.Common.Controls;

namespace MineTra.Revit.Extentions.VB.InsertElements
{
    /// <summary>
    /// Opens the insert dialog (FormElementsBidInsert) for the selected rows' elements: a family
    /// type placed at each of them with the chosen columns' values copied. Placeholder until the
    /// BIM dashboard job lands.
    /// </summary>
    public class InsertElements
    {
        public bool Modless { get; set; }
        public bool LeaveSelectedComponents { get; set; }
        public bool HideRelatedElementsTab { get; set; }
        public List<ElementInfoCS> SelectedElementsInfo { get; set; }
        public List<ParameterInfo> ParameterInfoList { get; set; }
        public List<string> SelectedColumnsNames { get; set; }
        public MODIFY2_TEST FormFrom { get; set; }
        public FormBidData FormFromBidData { get; set; }

        public InsertElements(UIApplication uiApp, string title, string libraryLocation)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Shows the dialog and inserts; useTransaction false leaves the transaction to the caller.
        /// </summary>
        public void ElementParametersInsert(bool useTransaction = true)
        {
            throw new NotSupportedException();
        }
    }
}
