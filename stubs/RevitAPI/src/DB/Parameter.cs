// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    /// <summary>How a parameter stores its value (values as in the real API).</summary>
    public enum StorageType { None = 0, Integer = 1, Double = 2, String = 3, ElementId = 4 }

    /// <summary>Built-in parameters that the stand-in gives elements, or that a model file names.</summary>
    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_MARK = -1001203,
        ALL_MODEL_INSTANCE_COMMENTS = -1010106,
        ALL_MODEL_MANUFACTURER = -1002102,
        SYMBOL_NAME_PARAM = -1002002,
        SYMBOL_FAMILY_NAME_PARAM = -1002003,
        ELEM_TYPE_PARAM = -1002050,
        ELEM_FAMILY_PARAM = -1002051,
        ELEM_FAMILY_AND_TYPE_PARAM = -1002052,
        ELEM_CATEGORY_PARAM = -1140362,
        FAMILY_LEVEL_PARAM = -1001352,
        WALL_BASE_CONSTRAINT = -1001107,
        LEVEL_ELEV = -1007000,
        CURVE_ELEM_LENGTH = -1004005,
        ROOM_AREA = -1006902,
    }

    /// <summary>Parameter groups (the group a parameter is shown under).</summary>
    public enum BuiltInParameterGroup
    {
        /// <summary>
        /// The members after INVALID count up from 0 here. Revit gives them its own large negative
        /// values instead, so a group's integer value does not match Revit's.
        /// </summary>
        INVALID = -1, PG_CONSTRAINTS, PG_CONSTRUCTION, PG_DIMENSIONS, PG_IDENTITY_DATA,
    }

    /// <summary>An identifier of a spec, unit or group, compared by its text.</summary>
    [Serializable]
    public partial class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId() : this("") { }
        public ForgeTypeId(string typeId) { TypeId = typeId ?? ""; }
        public string TypeId { get; }
        public bool Equals(ForgeTypeId other) => !ReferenceEquals(other, null) && other.TypeId == TypeId;
        public override bool Equals(object obj) => Equals(obj as ForgeTypeId);
        public override int GetHashCode() => TypeId.GetHashCode();
        public override string ToString() => TypeId;
        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
    }

    /// <summary>Data types (specs) of parameters.</summary>
    public static partial class SpecTypeId
    {
        public static ForgeTypeId Length { get; } = new ForgeTypeId("autodesk.spec.aec:length-2.0.0");
        public static ForgeTypeId Area { get; } = new ForgeTypeId("autodesk.spec.aec:area-2.0.0");
        public static ForgeTypeId Number { get; } = new ForgeTypeId("autodesk.spec.aec:number-2.0.0");

        public static partial class String
        {
            public static ForgeTypeId Text { get; } = new ForgeTypeId("autodesk.spec.string:text-2.0.0");
        }

        public static partial class Int
        {
            public static ForgeTypeId Integer { get; } = new ForgeTypeId("autodesk.spec:spec.int64-2.0.0");
        }

        public static partial class Boolean
        {
            public static ForgeTypeId YesNo { get; } = new ForgeTypeId("autodesk.spec:spec.bool-1.0.0");
        }

        internal static ForgeTypeId Reference { get; } = new ForgeTypeId("autodesk.spec:spec.reference-1.0.0");

        internal static ForgeTypeId Parse(string name, StorageType storage)
        {
            switch ((name ?? "").ToLowerInvariant())
            {
                case "length": return Length;
                case "area": return Area;
                case "yesno": return Boolean.YesNo;
            }
            switch (storage)
            {
                case StorageType.String: return String.Text;
                case StorageType.Integer: return Int.Integer;
                case StorageType.Double: return Number;
                case StorageType.ElementId: return Reference;
                default: return new ForgeTypeId();
            }
        }
    }

    /// <summary>The definition (name, group and data type) of a parameter.</summary>
    public abstract partial class Definition
    {
        public abstract string Name { get; }
        public abstract BuiltInParameterGroup ParameterGroup { get; }
        public abstract ForgeTypeId GetDataType();
    }

    /// <summary>The definition of a parameter held by the document.</summary>
    public partial class InternalDefinition : Definition
    {
        readonly string name;
        readonly BuiltInParameterGroup group;
        readonly ForgeTypeId spec;

        internal InternalDefinition(string name, BuiltInParameter builtIn, BuiltInParameterGroup group, ForgeTypeId spec, Guid? sharedGuid = null)
        {
            SharedGuid = sharedGuid;
            this.name = name;
            BuiltInParameter = builtIn;
            this.group = group;
            this.spec = spec;
        }

        public override string Name => name;
        public override BuiltInParameterGroup ParameterGroup => group;
        public override ForgeTypeId GetDataType() => spec;
        public BuiltInParameter BuiltInParameter { get; }
        internal Guid? SharedGuid { get; }
    }

    /// <summary>User-visible names of parameter groups.</summary>
    public static partial class LabelUtils
    {
        public static string GetLabelFor(BuiltInParameterGroup group)
        {
            switch (group)
            {
                case BuiltInParameterGroup.PG_CONSTRAINTS: return "Constraints";
                case BuiltInParameterGroup.PG_CONSTRUCTION: return "Construction";
                case BuiltInParameterGroup.PG_DIMENSIONS: return "Dimensions";
                case BuiltInParameterGroup.PG_IDENTITY_DATA: return "Identity Data";
                default: return "Other";
            }
        }
    }

    /// <summary>A parameter of an element: stored value, or a value the element computes (read-only).</summary>
    public partial class Parameter
    {
        object value;
        readonly Func<object> computed;
        readonly Func<string> display;

        internal Parameter(Element element, InternalDefinition definition, ElementId id, StorageType storageType, bool isReadOnly, object value)
        {
            Element = element;
            Definition = definition;
            Id = id;
            StorageType = storageType;
            IsReadOnly = isReadOnly;
            this.value = value;
        }

        internal Parameter(Element element, InternalDefinition definition, StorageType storageType, Func<object> computed, Func<string> display)
            : this(element, definition, new ElementId(definition.BuiltInParameter), storageType, true, null)
        {
            this.computed = computed;
            this.display = display;
        }

        object Value => computed != null ? computed() : value;

        public Element Element { get; }
        public Definition Definition { get; }
        public ElementId Id { get; }
        public StorageType StorageType { get; }
        public bool IsReadOnly { get; }
        public bool IsShared => ((InternalDefinition)Definition).SharedGuid != null;
        public Guid GUID => ((InternalDefinition)Definition).SharedGuid ?? throw new InvalidOperationException("The parameter is not a shared parameter.");
        public bool HasValue => Value != null;

        public string AsString() => StorageType == StorageType.String ? (string)Value : null;
        public double AsDouble() => StorageType == StorageType.Double && Value != null ? (double)Value : 0.0;
        public int AsInteger() => StorageType == StorageType.Integer && Value != null ? (int)Value : 0;
        public ElementId AsElementId() => StorageType == StorageType.ElementId ? (ElementId)Value ?? ElementId.InvalidElementId : ElementId.InvalidElementId;

        /// <summary>The value as shown to the user: lengths and areas in the document's display units.</summary>
        public string AsValueString()
        {
            if (display != null) return display();
            var v = Value;
            if (v == null) return null;
            var spec = Definition.GetDataType();
            switch (StorageType)
            {
                case StorageType.String: return (string)v;
                case StorageType.Integer:
                    return spec == SpecTypeId.Boolean.YesNo ? ((int)v != 0 ? "Yes" : "No") : ((int)v).ToString(CultureInfo.InvariantCulture);
                // Stored doubles are in feet. The stub chooses display units only from
                // DisplayUnitSystem: when metric, it multiplies lengths by 304.8 (mm) and areas by
                // 0.09290304 (m²); otherwise it leaves them in feet. It then prints at most two
                // decimals with no unit symbol, so 3.937 ft gives 1199.9976, shown as "1200".
                // Revit formats by the document's unit settings instead.
                case StorageType.Double:
                    return Math.Round((double)v * UnitFactor(spec), 6).ToString("0.##", CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    var id = (ElementId)v;
                    return Element.Document.GetElement(id)?.Name ?? Category.GetCategory(Element.Document, id)?.Name ?? "";
            }
            return null;
        }

        double UnitFactor(ForgeTypeId spec)
        {
            var metric = Element.Document.DisplayUnitSystem == DisplayUnit.METRIC;
            if (spec == SpecTypeId.Length) return metric ? 304.8 : 1.0;
            if (spec == SpecTypeId.Area) return metric ? 0.09290304 : 1.0;
            return 1.0;
        }

        public bool Set(string newValue) => StorageType == StorageType.String && Store(newValue);
        public bool Set(double newValue) => StorageType == StorageType.Double && Store(newValue);
        public bool Set(int newValue) => StorageType == StorageType.Integer && Store(newValue);
        public bool Set(ElementId newValue) => StorageType == StorageType.ElementId && Store(newValue);

        /// <summary>Sets a number from its display text (display units), as the user would type it.</summary>
        public bool SetValueString(string text)
        {
            var spec = Definition.GetDataType();
            switch (StorageType)
            {
                case StorageType.Double:
                    // Only a bare invariant-culture number is read, in the same units
                    // AsValueString uses, and it is divided back to feet. For example, "1200" in a
                    // metric document stores 1200 / 304.8 ≈ 3.937. Revit parses the text by the
                    // document's unit formatting instead.
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) && Store(d / UnitFactor(spec));
                case StorageType.Integer:
                    if (spec == SpecTypeId.Boolean.YesNo && (text == "Yes" || text == "No")) return Store(text == "Yes" ? 1 : 0);
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) && Store(i);
            }
            return false;
        }

        bool Store(object newValue)
        {
            if (IsReadOnly) throw new InvalidOperationException("The parameter is read-only.");
            var old = value;
            Element.Document.RecordChange(Element, ChangeKind.Modified, () => value = old);
            value = newValue;
            return true;
        }
    }

    /// <summary>The parameters of an element.</summary>
    public partial class ParameterSet : IEnumerable<Parameter>
    {
        readonly List<Parameter> items;
        internal ParameterSet(IEnumerable<Parameter> items) { this.items = new List<Parameter>(items); }
        public IEnumerator<Parameter> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
