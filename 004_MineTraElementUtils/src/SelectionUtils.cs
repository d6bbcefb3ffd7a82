using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.ElementExtentions;

namespace MineTra.ElementUtils
{
    /// <summary>
    /// Reading and changing the Revit selection.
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
    }
}
