using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.ElementExtentions;

namespace MineTra.ElementUtils
{
    /// <summary>
    /// Reading and changing the Revit selection, and asking for categories.
    /// </summary>
    public static class SelectionUtils
    {
        public static List<Element> GetSelectedElements(UIDocument uiDoc)
        {
            return uiDoc.Selection.GetElementIds().Select(x => uiDoc.Document.GetElement(x)).Where(x => x != null).ToList();
        }

        /// <summary>
        /// The distinct categories of the selected elements, in selection order.
        /// </summary>
        public static List<Category> GetSelectedCategories(UIDocument uiDoc)
        {
            return GetDistinctCategories(GetSelectedElements(uiDoc));
        }

        /// <summary>
        /// The distinct categories of the elements, in first-seen order; elements without one are
        /// skipped.
        /// </summary>
        public static List<Category> GetDistinctCategories(IEnumerable<Element> elements)
        {
            return elements.Select(x => x.Category).Where(x => x != null)
                .GroupBy(x => x.Id).Select(x => x.First()).ToList();
        }

        public static bool IsSelectionEmpy(UIApplication uiApp)
        {
            return uiApp.ActiveUIDocument.Selection.GetElementIds().Count == 0;
        }

        public static void ClearSelection(UIDocument uiDoc)
        {
            uiDoc.Selection.SetElementIds(new List<ElementId>());
        }

        /// <summary>
        /// Selects every element of the category, replacing the selection or adding to it.
        /// </summary>
        public static void SelectElementsByCategory(UIDocument uiDoc, Category category, bool replaceSelection)
        {
            SelectElements(uiDoc, CollectorUtils.GetInstancesOfCategory(uiDoc.Document, category.Id), replaceSelection);
        }

        /// <summary>
        /// Selects the elements, replacing the selection or adding to it.
        /// </summary>
        public static void SelectElements(UIDocument uiDoc, IEnumerable<Element> elements, bool replaceSelection)
        {
            uiDoc.SelectElementIds(elements.Select(x => x.Id), replaceSelection);
        }

        /// <summary>
        /// A dialog with the categories to tick (one at a time unless multiSelect); the ticked
        /// ones, or null when cancelled.
        /// </summary>
        public static List<Category> PromptCategories(List<Category> categories, bool multiSelect)
        {
            using (var form = new Form { Name = "FormSelectCategories", Text = Localization.GetString("PromptSelectCategory", "Select categories"), Width = 320, Height = 420, StartPosition = FormStartPosition.CenterScreen })
            {
                var list = new CheckedListBox { Name = "listCategories", Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
                list.Items.AddRange(categories.ToArray());
                list.ItemCheck += (s, e) =>
                {
                    for (var i = 0; !multiSelect && e.NewValue == CheckState.Checked && i < list.Items.Count; i++)
                    {
                        if (i != e.Index)
                        {
                            list.SetItemChecked(i, false);
                        }
                    }
                };
                var ok = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog() == DialogResult.OK ? list.CheckedItems.Cast<Category>().ToList() : null;
            }
        }
    }
}
