using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using MineTra.Revit.Extentions.BIDGUI.Utils;
using MineTra.Revit.Extentions.Utilities;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands
{
    /// <summary>
    /// Reads the target parameter, its category and the elements from the grid selection.
    /// </summary>
    public static class CopyHostElementMarkCommand
    {
        /// <summary>
        /// True when the selected cells are in one column, naming a parameter of storageType of
        /// the selected rows' elements, all of one category; isShared tells whether it is shared.
        /// </summary>
        public static bool CopyHostElementMarkGetDataFromDataGridREFACTORED(ref bool isShared, ref Category cat, ref string markName, ref List<Element> elements, ref DataGridView grid, Document doc, StorageType storageType)
        {
            var columns = grid.SelectedCells.GetDataGridViewCells().Select(c => c.OwningColumn.Name).Distinct().ToList();
            elements = BidDataUtils.GetGridViewRowsElements(grid, "");
            if (columns.Count != 1 || elements.Count == 0 || elements.Select(e => e.Category?.Id).Distinct().Count() != 1)
            {
                return false;
            }
            markName = columns[0];
            cat = elements[0].Category;
            var parameter = elements[0].LookupParameter(markName);
            if (parameter == null || parameter.StorageType != storageType)
            {
                return false;
            }
            isShared = parameter.IsShared;
            return true;
        }
    }
}
