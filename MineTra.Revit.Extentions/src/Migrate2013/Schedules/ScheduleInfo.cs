using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// The configuration guid stored on a schedule (extensible storage).
    /// </summary>
    public class ScheduleInfo
    {
        public const string FieldName = "ConfigurationUID";
        private static readonly Guid SchemaGuid = new Guid("67e1cbac-28e2-42a7-90bc-f02f5e8f916f");

        public ScheduleInfo(string guid)
        {
            ConfigurationUID = guid;
        }

        public string ConfigurationUID { get; }

        /// <summary>
        /// The schema of the stored data; built once per session.
        /// </summary>
        public static Schema GetSchema()
        {
            return Schema.Lookup(SchemaGuid) ?? CreateSchema();
        }

        private static Schema CreateSchema()
        {
            var builder = new SchemaBuilder(SchemaGuid).SetSchemaName("ScheduleInfo");
            builder.AddSimpleField(FieldName, typeof(string));
            return builder.Finish();
        }

        /// <summary>
        /// Stores the guid on the schedule; opens a transaction when none is open.
        /// </summary>
        public void PersistOn(ViewSchedule schedule)
        {
            var entity = new Entity(GetSchema());
            entity.Set(FieldName, ConfigurationUID);
            ScheduleUtils.RunInTransaction(schedule.Document, !schedule.Document.IsModifiable, () => schedule.SetEntity(entity));
        }
    }
}
