using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace MineTra.BimTreeCore.Services.ElementsFilters
{
    /// <summary>
    /// Keeps the elements the tree can show: elements of a model category that are neither element
    /// types nor families.
    /// </summary>
    public static class ModelElementsFilter
    {
        public static bool IsModelElement(Element element)
        {
            return element != null && element.Category?.CategoryType == CategoryType.Model && !(element is ElementType || element is Family);
        }

        /// <summary>
        /// The document's elements that IsModelElement keeps.
        /// </summary>
        public static List<Element> GetModelElements(Document document)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType().Where(IsModelElement).ToList();
        }
    }
}
