using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands;

namespace MineTra.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// Category picker over the model categories of the document's elements.
    /// </summary>
    public class ModifyElementsCategories
    {
        private readonly DocumentContainer _documentContainer;

        public bool MultiSelect { get; set; }

        public List<Category> SelectedCategories { get; private set; } = new List<Category>();

        public ModifyElementsCategories(DocumentContainer documentContainer)
        {
            _documentContainer = documentContainer;
        }

        /// <summary>
        /// Shows the picker (several categories when MultiSelect); false when cancelled.
        /// </summary>
        public bool PromptSelectCategory()
        {
            var elements = new FilteredElementCollector(_documentContainer.CurrentProjectDocument).WhereElementIsNotElementType();
            var categories = SelectionUtils.GetDistinctCategories(elements).Where(x => x.CategoryType == CategoryType.Model).OrderBy(x => x.Name).ToList();
            using (var form = new Form { Name = "FormSelectCategories", Text = Localization.GetString("PromptSelectCategory", "Select categories"), Size = new Size(320, 420) })
            {
                var list = new CheckedListBox { Name = "listCategories", Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
                list.Items.AddRange(categories.ToArray());
                list.ItemCheck += (s, e) =>
                {
                    for (var i = 0; !MultiSelect && e.NewValue == CheckState.Checked && i < list.Items.Count; i++)
                    {
                        if (i != e.Index)
                        {
                            list.SetItemChecked(i, false);
                        }
                    }
                };
                var result = PickDialog.ShowWithOk(form, list);
                SelectedCategories = list.CheckedItems.Cast<Category>().ToList();
                return result;
            }
        }
    }
}
