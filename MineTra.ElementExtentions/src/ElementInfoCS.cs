using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.ElementExtentions
{
    /// <summary>
    /// A Revit element with the names it is grouped by (category, family, type, level) and access to
    /// its parameter values, instance first, then type.
    /// </summary>
    public class ElementInfoCS
    {
        public ElementInfoCS(Element element)
        {
            Element = element;
            var type = element.GetObjectTypeAsElement();
            CategoryName = element.Category?.Name ?? "";
            FamilyName = (type as ElementType)?.FamilyName ?? "";
            TypeName = type?.Name ?? "";
            LevelName = element.Document.GetElement(element.LevelId)?.Name ?? "";
        }

        public Element Element { get; }
        public ElementId Id => Element.Id;
        public string CategoryName { get; }
        public string FamilyName { get; }
        public string TypeName { get; }
        public string LevelName { get; }

        public static List<ElementInfoCS> GetElementInfos(IEnumerable<Element> elements)
        {
            return elements.Select(x => new ElementInfoCS(x)).ToList();
        }

        /// <summary>
        /// The parameter on the element, else on its type; null when neither has it or the
        /// description is virtual.
        /// </summary>
        public Parameter GetParameter(ParameterInfo parameterInfo)
        {
            if (parameterInfo == null || parameterInfo.Virtual)
            {
                return null;
            }
            return FindParameter(Element, parameterInfo) ?? FindParameter(Element.GetObjectTypeAsElement(), parameterInfo);
        }

        /// <summary>
        /// The parameter on the element itself (not on its type), by built-in id or by name; null
        /// for a null element.
        /// </summary>
        public static Parameter FindParameter(Element element, ParameterInfo parameterInfo)
        {
            if (element == null)
            {
                return null;
            }
            return parameterInfo.IsBuiltinParameter
                ? element.get_Parameter((BuiltInParameter)parameterInfo.ParameterId)
                : element.LookupParameter(parameterInfo.Name);
        }

        /// <summary>
        /// The parameter's value as shown in a grid ("" when it has none). Without such a parameter,
        /// "Category", "Family", "Type" and "Level" give the element's names.
        /// </summary>
        public string GetParameterValue(ParameterInfo parameterInfo)
        {
            var parameter = GetParameter(parameterInfo);
            if (parameter != null)
            {
                return GetValueString(parameter);
            }
            switch (ParameterInfo.GetParameterInfoName(parameterInfo))
            {
                case "Category": return CategoryName;
                case "Family": return FamilyName;
                case "Type": return TypeName;
                case "Level": return LevelName;
                default: return "";
            }
        }

        private static string GetValueString(Parameter parameter)
        {
            if (!parameter.HasValue)
            {
                return "";
            }
            switch (parameter.StorageType)
            {
                case StorageType.String:
                    return parameter.AsString() ?? "";
                case StorageType.Integer:
                    return parameter.AsValueString() ?? parameter.AsInteger().ToString(CultureInfo.InvariantCulture);
                case StorageType.Double:
                    return parameter.AsValueString() ?? parameter.AsDouble().ToString(CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    return parameter.AsValueString() ?? parameter.AsElementId().ToString();
                default:
                    return "";
            }
        }

        /// <summary>
        /// The distinct category names of the elements, in first-seen order; null for null.
        /// </summary>
        public static List<string> GetCategories(List<ElementInfoCS> elementInfos)
        {
            return elementInfos?.Select(x => x.CategoryName).Distinct().ToList();
        }

        /// <summary>
        /// Selects the elements in Revit, replacing the selection or adding to it.
        /// </summary>
        public static void SelectElements(UIDocument uiDoc, List<ElementInfoCS> elementInfos, bool replaceSelection)
        {
            uiDoc.SelectElementIds(elementInfos.Select(x => x.Id), replaceSelection);
        }
    }
}
