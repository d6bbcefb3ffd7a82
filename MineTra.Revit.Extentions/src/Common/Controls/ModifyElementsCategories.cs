using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MineTra.BimTreeCore.Services.ElementsFilters;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;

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
            var elements = ModelElementsFilter.GetModelElements(_documentContainer.CurrentProjectDocument);
            // Sorting by name keeps the picker order the same each time, whatever the element
            // order is.
            var categories = SelectionUtils.GetDistinctCategories(elements).OrderBy(x => x.Name).ToList();
            var picked = SelectionUtils.PromptCategories(categories, MultiSelect);
            // A cancelled prompt clears any earlier selection rather than keeping it.
            SelectedCategories = picked ?? new List<Category>();
            return picked != null;
        }
    }
}
