using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.ElementExtentions
{
    /// <summary>
    /// Extension methods on Revit elements and documents.
    /// </summary>
    public static class ElementExtensions
    {
        /// <summary>
        /// The element's type element, or null when it has none.
        /// </summary>
        public static Element GetObjectTypeAsElement(this Element element)
        {
            var typeId = element.GetTypeId();
            if (typeId == null || typeId == ElementId.InvalidElementId)
            {
                return null;
            }
            return element.Document.GetElement(typeId);
        }

        /// <summary>
        /// Selects the ids in Revit, replacing the current selection or adding to it.
        /// </summary>
        public static void SelectElementIds(this UIDocument uiDoc, IEnumerable<ElementId> ids, bool replaceSelection)
        {
            var selection = replaceSelection ? new List<ElementId>() : uiDoc.Selection.GetElementIds().ToList();
            selection.AddRange(ids.Where(x => !selection.Contains(x)));
            uiDoc.Selection.SetElementIds(selection);
        }
    }
}
