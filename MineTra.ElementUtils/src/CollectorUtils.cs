using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace MineTra.ElementUtils
{
    /// <summary>
    /// Element queries on a document; each call collects again.
    /// </summary>
    public static class CollectorUtils
    {
        /// <summary>
        /// The document's elements of the given Revit class (for example typeof(Wall)).
        /// </summary>
        public static List<Element> GetElementsOfCategoryClass(Document doc, Type type)
        {
            return new FilteredElementCollector(doc).OfClass(type).ToElements().ToList();
        }

        /// <summary>
        /// The document's elements of a category, without element types.
        /// </summary>
        public static List<Element> GetInstancesOfCategory(Document doc, ElementId categoryId)
        {
            return new FilteredElementCollector(doc).OfCategoryId(categoryId).WhereElementIsNotElementType().ToElements().ToList();
        }
    }
}
