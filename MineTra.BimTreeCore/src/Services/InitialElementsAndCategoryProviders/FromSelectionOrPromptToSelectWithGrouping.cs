using System.Linq;
using Autodesk.Revit.DB;
using MineTra.BimCore.Data;
using MineTra.BimTreeCore.Services.ElementsFilters;
using MineTra.Common.ValueProviders.Interfaces;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;

namespace MineTra.BimTreeCore.Services.InitialElementsAndCategoryProviders
{
    /// <summary>
    /// The selected elements, or, when nothing usable is selected, all elements of the categories
    /// the user ticks; with their categories and all categories of the document's elements. Null
    /// when the prompt is cancelled.
    /// </summary>
    public class FromSelectionOrPromptToSelectWithGrouping : IValueProvider<DocumentContainer, ElementsAndCategories>
    {
        public ElementsAndCategories Provide(DocumentContainer documentContainer)
        {
            var uiDoc = documentContainer.ActiveUiDocument;
            var allElements = ModelElementsFilter.GetModelElements(uiDoc.Document);
            var availableCategories = SelectionUtils.GetDistinctCategories(allElements);
            var elements = SelectionUtils.GetSelectedElements(uiDoc).Where(ModelElementsFilter.IsModelElement).ToList();
            if (elements.Count == 0)
            {
                var categoryIds = SelectionUtils.PromptCategories(availableCategories, true)?.Select(x => x.Id).ToList();
                if (categoryIds == null)
                {
                    return null;
                }
                elements = allElements.Where(x => categoryIds.Contains(x.Category.Id)).ToList();
            }
            return new ElementsAndCategories
            {
                Elements = elements,
                Categories = SelectionUtils.GetDistinctCategories(elements),
                AvailableCategories = availableCategories
            };
        }
    }
}
