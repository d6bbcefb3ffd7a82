using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;

namespace MineTra.Revit.Extentions.BIDGUI.Utils
{
    /// <summary>
    /// Element look-ups on the rows of a UcBidData grid. Placeholder until the BIM dashboard job
    /// lands.
    /// </summary>
    public static class BidDataUtils
    {
        /// <summary>
        /// The element infos of the selected rows.
        /// </summary>
        public static List<ElementInfoCS> GetGridViewRowsElementInfos(DataGridView grid)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The elements of the selected rows; columnName names the column holding them (blank:
        /// the hidden element column).
        /// </summary>
        public static List<Element> GetGridViewRowsElements(DataGridView grid, string columnName)
        {
            throw new NotSupportedException();
        }
    }
}
