using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.Revit.Extentions.BIDGUI.Utils;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands
{
    /// <summary>
    /// Grid menu command that replaces the nested family type held by a family-type parameter
    /// column of the selected rows.
    /// </summary>
    public static class ReplaceNestedTypeCommand
    {
        public static ToolStripMenuItem GetToolStripItem()
        {
            return new ToolStripMenuItem { Name = "menuItemReplaceNestedType", Size = new Size(203, 22), Text = Localization.GetString("menuItemReplaceNestedType", "Replace Nested Type") };
        }

        /// <summary>
        /// True when columnName is a writable family-type parameter (the id of a family type) of every element.
        /// </summary>
        public static bool IsAvailable(List<Element> elements, string columnName)
        {
            return elements.Count > 0 && elements.All(e => e.LookupParameter(columnName) is Parameter p && !p.IsReadOnly
                && p.StorageType == StorageType.ElementId && e.Document.GetElement(p.AsElementId()) is FamilySymbol);
        }

        /// <summary>
        /// Lets the user pick another family type of the category of the selected cells' value and
        /// sets it on their rows' elements, inside the caller's transaction.
        /// </summary>
        public static void ReplaceNestedType(UIApplication uiApp, DataGridView dataGridView)
        {
            var column = dataGridView.SelectedCells[0].OwningColumn.Name;
            var elements = BidDataUtils.GetGridViewRowsElements(dataGridView, "");
            var doc = uiApp.ActiveUIDocument.Document;
            var current = (FamilySymbol)doc.GetElement(elements[0].LookupParameter(column).AsElementId());
            var types = new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).OfCategoryId(current.Category.Id)
                .Cast<FamilySymbol>().ToDictionary(t => t.FamilyName + ": " + t.Name);
            var picked = PickDialog.Pick(Localization.GetString("menuItemReplaceNestedType", "Replace Nested Type"), types.Keys, current.FamilyName + ": " + current.Name);
            if (picked == null)
            {
                return;
            }
            foreach (var element in elements)
            {
                element.LookupParameter(column)?.Set(types[picked].Id);
            }
        }
    }
}
