using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using MineTra.BimCore.Data;
using MineTra.BimTreeCore.Services.ElementsFilters;
using MineTra.Common.ValueProviders.Interfaces;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;

namespace MineTra.BimTreeCore.Services.InitialElementsAndCategoryProviders
{
    /// <summary>
    /// The selected elements, or, when nothing usable is selected, the elements the user picks;
    /// with their categories and all categories of the document's elements. Null when the pick is
    /// cancelled.
    /// </summary>
    public class FromSelectionOrPromptToSelectWithGrouping : IValueProvider<DocumentContainer, ElementsAndCategories>
    {
        public ElementsAndCategories Provide(DocumentContainer documentContainer)
        {
            var uiDoc = documentContainer.ActiveUiDocument;
            var doc = uiDoc.Document;
            var elements = SelectionUtils.GetSelectedElements(uiDoc).Where(ModelElementsFilter.IsModelElement).ToList();
            if (elements.Count == 0)
            {
                try
                {
                    elements = uiDoc.Selection.PickObjects(ObjectType.Element, Ac.Mui.Localization.GetString("messageSelectElements", "Select elements"))
                        .Select(x => doc.GetElement(x.ElementId)).Where(ModelElementsFilter.IsModelElement).ToList();
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                    return null;
                }
            }
            var allElements = new FilteredElementCollector(doc).WhereElementIsNotElementType().ToElements().Where(ModelElementsFilter.IsModelElement);
            return new ElementsAndCategories
            {
                Elements = elements,
                Categories = SelectionUtils.GetDistinctCategories(elements),
                AvailableCategories = SelectionUtils.GetDistinctCategories(allElements)
            };
        }
    }
}
