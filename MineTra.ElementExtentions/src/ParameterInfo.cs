using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MineTra.StorageClasses;

namespace MineTra.ElementExtentions
{
    /// <summary>
    /// Describes one parameter as a grid column: name, Revit id, storage type, group and flags.
    /// Serialized to XML when a parameter choice is saved.
    /// </summary>
    public class ParameterInfo
    {
        public ParameterInfo()
        {
        }

        public ParameterInfo(string name, StorageType storageType)
        {
            Name = name;
            StorageType = storageType;
        }

        /// <summary>
        /// Describes a parameter of an element (isInstance) or of its type.
        /// </summary>
        public ParameterInfo(Parameter parameter, bool isInstance)
        {
            Name = parameter.Definition.Name;
            ParameterId = parameter.Id.Value;
            StorageType = parameter.StorageType;
            GroupName = LabelUtils.GetLabelFor(parameter.Definition.ParameterGroup);
            Uid = parameter.IsShared ? parameter.GUID.ToString() : null;
            IsInstance = isInstance;
        }

        public string Name { get; set; }

        /// <summary>
        /// The raw id of the parameter (negative for built-in ones); -1 when it is not a Revit
        /// parameter.
        /// </summary>
        public long ParameterId { get; set; } = -1;

        public StorageType StorageType { get; set; }
        public string GroupName { get; set; }
        public bool IsInstance { get; set; } = true;

        /// <summary>
        /// Not a Revit parameter: a calculated column or a menu placeholder.
        /// </summary>
        public bool Virtual { get; set; }

        /// <summary>
        /// The shared parameter's GUID, or the GUID that marks a placeholder.
        /// </summary>
        public string Uid { get; set; }

        /// <summary>
        /// Flags of the column, such as "Total".
        /// </summary>
        public KeyValueList KeyValueList { get; set; } = new KeyValueList();

        public bool IsBuiltinParameter => ParameterId < -1;

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The column name of a parameter ("" for null).
        /// </summary>
        public static string GetParameterInfoName(ParameterInfo parameterInfo)
        {
            return parameterInfo?.Name ?? "";
        }

        /// <summary>
        /// The parameters of the elements and of their types, one per name (instance ones first),
        /// sorted by name.
        /// </summary>
        public static List<ParameterInfo> CollectParameters(IEnumerable<Element> elements)
        {
            var result = new Dictionary<string, ParameterInfo>();
            foreach (var element in elements)
            {
                AddParameters(result, element, true);
                AddParameters(result, element.GetObjectTypeAsElement(), false);
            }
            return result.Values.OrderBy(x => x.Name).ToList();
        }

        private static void AddParameters(Dictionary<string, ParameterInfo> result, Element element, bool isInstance)
        {
            if (element == null)
            {
                return;
            }
            foreach (Parameter parameter in element.Parameters)
            {
                if (!result.ContainsKey(parameter.Definition.Name))
                {
                    result.Add(parameter.Definition.Name, new ParameterInfo(parameter, isInstance));
                }
            }
        }

        /// <summary>
        /// The ids of a schedule's fields: the grouping fields in their order (looked up in the
        /// grouping parameters, else by name in all parameters), then the selected parameters.
        /// Virtual parameters, parameters without a Revit id and repeats are left out.
        /// </summary>
        public static List<ElementId> GetFieldsParametrIds(List<string> groupFields, Dictionary<string, ParameterInfo> groupingParameters, List<ParameterInfo> selectedParameters, List<ParameterInfo> allParameters)
        {
            var fields = new List<ParameterInfo>();
            foreach (var fieldName in groupFields ?? new List<string>())
            {
                ParameterInfo info = null;
                if (groupingParameters == null || !groupingParameters.TryGetValue(fieldName, out info))
                {
                    info = allParameters?.Find(x => GetParameterInfoName(x) == fieldName);
                }
                if (info != null)
                {
                    fields.Add(info);
                }
            }
            fields.AddRange(selectedParameters ?? new List<ParameterInfo>());

            return fields.Where(x => x != null && !x.Virtual && x.ParameterId != -1)
                .Select(x => x.ParameterId)
                .Distinct()
                .Select(x => new ElementId(x))
                .ToList();
        }
    }
}
