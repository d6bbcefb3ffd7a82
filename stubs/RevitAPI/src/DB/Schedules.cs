// Part of the plain in-memory stand-in of the Revit API (called members only): schedules and extensible storage.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>Regenerates the model (nothing to recompute in memory); needs an open transaction.</summary>
        public void Regenerate() => EnsureModifiable();
    }

    public partial class Element
    {
        readonly Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();

        /// <summary>The element's entity of the schema; an invalid entity when it has none.</summary>
        public Entity GetEntity(Schema schema) => entities.TryGetValue(schema.GUID, out var e) ? e : new Entity();

        /// <summary>Stores the entity (replacing the one of its schema); needs an open transaction.</summary>
        public void SetEntity(Entity entity)
        {
            entities.TryGetValue(entity.Schema.GUID, out var old);
            Document.RecordChange(this, ChangeKind.Modified, () => { if (old == null) entities.Remove(entity.Schema.GUID); else entities[entity.Schema.GUID] = old; });
            entities[entity.Schema.GUID] = new Entity(entity);
        }
    }

    /// <summary>Kinds of schedule fields.</summary>
    public enum ScheduleFieldType { Instance = 0 }

    /// <summary>How a schedule field shows its values.</summary>
    public enum ScheduleFieldDisplayType { Standard = 0, Totals = 1 }

    /// <summary>Comparisons of schedule filters.</summary>
    public enum ScheduleFilterType { Equal = 2 }

    public partial class ViewSchedule
    {
        public ScheduleDefinition Definition { get; private set; }

        /// <summary>A new schedule of the category (InvalidElementId: multi-category); needs an open transaction.</summary>
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            var schedule = new ViewSchedule(document, document.NewId(), null);
            schedule.Definition = new ScheduleDefinition(schedule, categoryId);
            schedule.InitName((Category.GetCategory(document, categoryId)?.Name ?? "Multi-Category") + " Schedule");
            document.AddNew(schedule);
            return schedule;
        }
    }

    /// <summary>Identifies a field of a schedule.</summary>
    public partial class ScheduleFieldId
    {
        internal ScheduleFieldId(int value) { IntegerValue = value; }
        public int IntegerValue { get; }
        public override bool Equals(object obj) => obj is ScheduleFieldId o && o.IntegerValue == IntegerValue;
        public override int GetHashCode() => IntegerValue;
    }

    /// <summary>A column of a schedule.</summary>
    public partial class ScheduleField
    {
        readonly ScheduleDefinition definition;
        ScheduleFieldDisplayType displayType;
        bool isHidden;

        internal ScheduleField(ScheduleDefinition definition, ScheduleFieldId fieldId, ElementId parameterId)
        {
            this.definition = definition;
            FieldId = fieldId;
            ParameterId = parameterId;
        }

        public ScheduleFieldId FieldId { get; }
        public ElementId ParameterId { get; }

        public ScheduleFieldDisplayType DisplayType
        {
            get => displayType;
            set { var old = displayType; definition.Change(() => displayType = old); displayType = value; }
        }

        public bool IsHidden
        {
            get => isHidden;
            set { var old = isHidden; definition.Change(() => isHidden = old); isHidden = value; }
        }
    }

    /// <summary>A filter of a schedule: the field compared with a value.</summary>
    public partial class ScheduleFilter
    {
        readonly object value;

        /// <summary>
        /// Each of these constructors drops the filter type argument and keeps only the field and
        /// the value, unlike Revit, whose filter keeps its comparison as FilterType.
        /// </summary>
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, string value) : this(fieldId, value) { }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, double value) : this(fieldId, value) { }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, int value) : this(fieldId, value) { }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, ElementId value) : this(fieldId, value) { }

        ScheduleFilter(ScheduleFieldId fieldId, object value)
        {
            FieldId = fieldId;
            this.value = value;
        }

        public ScheduleFieldId FieldId { get; }
        public ElementId GetElementIdValue() => value as ElementId ?? throw new InvalidOperationException("The filter has no element id value.");
    }

    /// <summary>The fields, filters and totals of a schedule. Changes need an open transaction.</summary>
    public partial class ScheduleDefinition
    {
        readonly ViewSchedule schedule;
        readonly List<ScheduleField> fields = new List<ScheduleField>();
        readonly List<ScheduleFilter> filters = new List<ScheduleFilter>();
        bool showGrandTotal;
        int lastFieldId;

        internal ScheduleDefinition(ViewSchedule schedule, ElementId categoryId)
        {
            this.schedule = schedule;
            CategoryId = categoryId;
        }

        internal void Change(Action undo) => schedule.Document.RecordChange(schedule, ChangeKind.Modified, undo);

        public ElementId CategoryId { get; }

        public bool ShowGrandTotal
        {
            get => showGrandTotal;
            set { var old = showGrandTotal; Change(() => showGrandTotal = old); showGrandTotal = value; }
        }

        public ScheduleField AddField(ScheduleFieldType fieldType, ElementId parameterId)
        {
            // The field type argument is ignored in this stub, whereas Revit uses it to choose
            // what kind of field the parameter is added as.
            var field = new ScheduleField(this, new ScheduleFieldId(++lastFieldId), parameterId);
            Change(() => fields.Remove(field));
            fields.Add(field);
            return field;
        }

        public int GetFieldCount() => fields.Count;
        public ScheduleField GetField(int index) => fields[index];

        public void RemoveField(int index)
        {
            var field = fields[index];
            Change(() => fields.Insert(index, field));
            fields.RemoveAt(index);
            filters.RemoveAll(f => f.FieldId.Equals(field.FieldId));
        }

        public void AddFilter(ScheduleFilter filter)
        {
            if (!fields.Any(f => f.FieldId.Equals(filter.FieldId))) throw new ArgumentException("The filter's field is not in the schedule.");
            Change(() => filters.Remove(filter));
            filters.Add(filter);
        }

        public int GetFilterCount() => filters.Count;
        public ScheduleFilter GetFilter(int index) => filters[index];

        public void ClearFilters()
        {
            var old = filters.ToList();
            Change(() => { filters.Clear(); filters.AddRange(old); });
            filters.Clear();
        }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>A data schema of extensible storage: its GUID and simple fields.</summary>
    public partial class Schema
    {
        static readonly Dictionary<Guid, Schema> schemas = new Dictionary<Guid, Schema>();
        internal readonly Dictionary<string, Type> fields = new Dictionary<string, Type>();

        Schema() { }

        public Guid GUID { get; private set; }

        /// <summary>The schema built with the guid in this session, or null.</summary>
        public static Schema Lookup(Guid guid) => schemas.TryGetValue(guid, out var s) ? s : null;

        internal static Schema Register(Guid guid, Dictionary<string, Type> fields)
        {
            var schema = new Schema { GUID = guid };
            foreach (var f in fields) schema.fields.Add(f.Key, f.Value);
            return schemas[guid] = schema;
        }
    }

    /// <summary>Builds a schema of simple fields.</summary>
    public partial class SchemaBuilder
    {
        readonly Guid guid;
        readonly Dictionary<string, Type> fields = new Dictionary<string, Type>();

        public SchemaBuilder(Guid guid)
        {
            if (Schema.Lookup(guid) != null) throw new ArgumentException("A schema with this guid exists already.");
            this.guid = guid;
        }

        /// <summary>
        /// The schema name is discarded here, whereas Revit keeps it and exposes it as the
        /// SchemaName of the built schema.
        /// </summary>
        public SchemaBuilder SetSchemaName(string schemaName) => this;

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
        {
            fields.Add(fieldName, fieldType);
            return new FieldBuilder();
        }

        public Schema Finish() => Schema.Register(guid, fields);
    }

    /// <summary>Describes a field being built (no options are used).</summary>
    public partial class FieldBuilder
    {
        internal FieldBuilder() { }
    }

    /// <summary>Values of a schema's fields, stored on an element with SetEntity.</summary>
    public partial class Entity
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Entity(Entity other) { Schema = other.Schema; foreach (var v in other.values) values.Add(v.Key, v.Value); }

        public Schema Schema { get; }
        public bool IsValid() => Schema != null;

        public void Set<FieldType>(string fieldName, FieldType value) => values[Field<FieldType>(fieldName)] = value;

        public FieldType Get<FieldType>(string fieldName) => values.TryGetValue(Field<FieldType>(fieldName), out var v) ? (FieldType)v : default(FieldType);

        string Field<FieldType>(string fieldName) =>
            Schema != null && Schema.fields.TryGetValue(fieldName, out var t) && t == typeof(FieldType) ? fieldName : throw new ArgumentException("The schema has no such field.");
    }
}
