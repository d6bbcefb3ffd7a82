using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MineTra.Revit.Extentions.Utilities
{
    public static class DataGridViewExtensions
    {
        /// <summary>
        /// The selected cells as a typed sequence, in the collection's order.
        /// </summary>
        public static IEnumerable<DataGridViewCell> GetDataGridViewCells(this DataGridViewSelectedCellCollection cells)
        {
            return cells.Cast<DataGridViewCell>();
        }
    }
}
