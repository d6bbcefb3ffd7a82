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
        public bool PassesFilter(Document document, ElementId elementId)
        {
            var e = document.GetElement(elementId);
            return e != null && PassesFilter(e);
        }
    }

    /// <summary>Passes elements of one category.</summary>
    public partial class ElementCategoryFilter : ElementFilter
    {
        readonly ElementId categoryId;
        public ElementCategoryFilter(BuiltInCategory category) : this(new ElementId(category)) { }
        public ElementCategoryFilter(ElementId categoryId) { this.categoryId = categoryId; }
        public override bool PassesFilter(Element element) => element.Category?.Id == categoryId;
    }

    /// <summary>Passes elements of a class (or a class derived from it).</summary>
    public partial class ElementClassFilter : ElementFilter
    {
        readonly Type type;
        public ElementClassFilter(Type type) { this.type = type; }
        public override bool PassesFilter(Element element) => type.IsInstanceOfType(element);
    }

    /// <summary>Passes element types, or (inverted) the other elements.</summary>
    public partial class ElementIsElementTypeFilter : ElementFilter
    {
        readonly bool inverted;
        public ElementIsElementTypeFilter() : this(false) { }
        public ElementIsElementTypeFilter(bool inverted) { this.inverted = inverted; }
        public override bool PassesFilter(Element element) => element.IsElementType != inverted;
    }

    /// <summary>Finds elements of a document (or of given ids, or of a view's level) by chained filters.</summary>
    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        IEnumerable<Element> elements;

        public FilteredElementCollector(Document document) { elements = document.Elements.ToList(); }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            elements = elementIds.Select(document.GetElement).Where(e => e != null).ToList();
        }

        /// <summary>The elements a view shows: all non-type elements, on a plan view only those of its level.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            var view = document.GetElement(viewId) as View ?? throw new ArgumentException("The id is not a view.");
            elements = document.Elements.Where(e => !e.IsElementType && (view.GenLevel == null || e.LevelId == view.LevelId)).ToList();
        }

        FilteredElementCollector Where(Func<Element, bool> predicate) { elements = elements.Where(predicate).ToList(); return this; }

        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.PassesFilter);
        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));
        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => WherePasses(new ElementCategoryFilter(categoryId));
        public FilteredElementCollector WhereElementIsElementType() => WherePasses(new ElementIsElementTypeFilter(false));
        public FilteredElementCollector WhereElementIsNotElementType() => WherePasses(new ElementIsElementTypeFilter(true));

        public IList<Element> ToElements() => elements.ToList();
        public ICollection<ElementId> ToElementIds() => elements.Select(e => e.Id).ToList();
        public Element FirstElement() => elements.FirstOrDefault();
        public ElementId FirstElementId() => elements.FirstOrDefault()?.Id ?? ElementId.InvalidElementId;
        public int GetElementCount() => elements.Count();

        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
