// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Base of element filters.</summary>
    public abstract partial class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }

    /// <summary>Passes element types, or (inverted) the other elements.</summary>
    public partial class ElementIsElementTypeFilter : ElementFilter
    {
        readonly bool inverted;
        public ElementIsElementTypeFilter(bool inverted) { this.inverted = inverted; }
        public override bool PassesFilter(Element element) => element.IsElementType != inverted;
    }

    /// <summary>Finds elements of a document by chained filters.</summary>
    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        IEnumerable<Element> elements;

        public FilteredElementCollector(Document document) { elements = document.Elements.ToList(); }

        /// <summary>The elements the view shows: an area boundary line shows in the area plan it was drawn in (the stand-in
        /// has no area schemes); a plan shows the other model elements of its level, another view all.</summary>
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            var view = (View)document.GetElement(viewId);
            Where(e => e is ModelCurve line ? line.ViewId == viewId : !e.IsElementType && !(e is View) && (view.GenLevel == null || e.LevelId == view.LevelId));
        }

        FilteredElementCollector Where(Func<Element, bool> predicate) { elements = elements.Where(predicate).ToList(); return this; }

        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => OfCategoryId(new ElementId(category));
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => Where(e => e.Category?.Id == categoryId);
        public FilteredElementCollector WhereElementIsElementType() => Where(e => e.IsElementType);
        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !e.IsElementType);

        public IList<Element> ToElements() => elements.ToList();
        public int GetElementCount() => elements.Count();

        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
