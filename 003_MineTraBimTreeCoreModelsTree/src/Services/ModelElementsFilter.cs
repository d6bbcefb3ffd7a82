using Autodesk.Revit.DB;

namespace MineTra.BimTreeCore.Services.ElementsFilters
{
    /// <summary>
    /// Keeps the elements the tree can show: elements with a category that are not element types.
    /// </summary>
    public static class ModelElementsFilter
    {
        public static bool IsModelElement(Element element)
        {
            return element != null && element.Category != null && !(element is ElementType);
        }
    }
}
