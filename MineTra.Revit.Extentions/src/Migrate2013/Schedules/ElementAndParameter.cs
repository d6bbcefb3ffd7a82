using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// A schedule filter entry: the parameter and the element whose value it filters on; isTotal
    /// marks a field to be totalled instead.
    /// </summary>
    public class ElementAndParameter
    {
        public Element Element { get; }
        public ElementId ParameterId { get; }
        public bool IsTotal { get; }

        public ElementAndParameter(Element element, ElementId parameterId, bool isTotal)
        {
            Element = element;
            ParameterId = parameterId;
            IsTotal = isTotal;
        }
    }
}
