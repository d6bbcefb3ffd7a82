using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands
{
    /// <summary>
    /// Grid menu command that replaces the nested family type named by the selected cells.
    /// Placeholder until the modify-window job lands.
    /// </summary>
    public static class ReplaceNestedTypeCommand
    {
        public static ToolStripMenuItem GetToolStripItem()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Whether the column of these elements holds a nested family type to replace.
        /// </summary>
        public static bool IsAvailable(List<Element> elements, string columnName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Replaces the nested type for the selected cells inside the caller's transaction.
        /// </summary>
        public static void ReplaceNestedType(UIApplication uiApp, DataGridView dataGridView)
        {
            throw new NotSupportedException();
        }
    }
}
