using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands
{
    /// <summary>
    /// Reads the target parameter, its category and the elements from the grid selection.
    /// Placeholder until the modify-window job lands.
    /// </summary>
    public static class CopyHostElementMarkCommand
    {
        /// <summary>
        /// True on success; isShared tells whether the target parameter is shared.
        /// </summary>
        public static bool CopyHostElementMarkGetDataFromDataGridREFACTORED(ref bool isShared, ref Category cat, ref string markName, ref List<Element> elements, ref DataGridView grid, Document doc, StorageType storageType)
        {
            throw new NotSupportedException();
        }
    }
}
