using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MineTra.BimCore.Data
{
    /// <summary>
    /// A set of elements with their categories and the categories that could be added.
    /// </summary>
    public class ElementsAndCategories
    {
        public List<Element> Elements { get; set; }
        public List<Category> Categories { get; set; }
        public List<Category> AvailableCategories { get; set; }
    }
}
