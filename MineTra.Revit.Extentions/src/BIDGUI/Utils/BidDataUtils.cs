using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BIDGUI.UserControls;
using MineTra.Revit.Extentions.Utilities;

namespace MineTra.Revit.Extentions.BIDGUI.Utils
{
    /// <summary>
    /// Element look-ups on the rows of a UcBidData grid.
    /// </summary>
    public static class BidDataUtils
    {
        /// <summary>
        /// The element infos of the rows of the selected cells, in row order.
        /// </summary>
        public static List<ElementInfoCS> GetGridViewRowsElementInfos(DataGridView grid)
        {
            return GetRowsElementInfos(grid, UcBidData.ElementColumnName);
        }

        /// <summary>
        /// The elements of the rows of the selected cells; columnName names the column holding
        /// their ElementInfoCS (blank: the hidden element column).
        /// </summary>
        public static List<Element> GetGridViewRowsElements(DataGridView grid, string columnName)
        {
            return GetRowsElementInfos(grid, columnName == "" ? UcBidData.ElementColumnName : columnName).Select(x => x.Element).ToList();
        }

        /// <summary>
        /// The rows of the selected cells, in row order.
        /// </summary>
        public static List<DataGridViewRow> GetSelectedRows(DataGridView grid)
        {
            return grid.SelectedCells.GetDataGridViewCells().Select(x => x.OwningRow).Distinct().OrderBy(x => x.Index).ToList();
        }

        private static List<ElementInfoCS> GetRowsElementInfos(DataGridView grid, string columnName)
        {
            return GetSelectedRows(grid).Select(x => (ElementInfoCS)x.Cells[columnName].Value).ToList();
        }
    }
}
