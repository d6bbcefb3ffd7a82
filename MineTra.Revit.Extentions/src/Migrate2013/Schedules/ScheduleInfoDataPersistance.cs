using System.Linq;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// Finds schedules by the ScheduleInfo stored on them.
    /// </summary>
    public static class ScheduleInfoDataPersistance
    {
        /// <summary>
        /// The schedule whose stored guid is guid, or null (also for a blank guid).
        /// </summary>
        public static ViewSchedule GetScheduleByExtendedDataScheduleInfo(Document doc, string guid)
        {
            if (string.IsNullOrWhiteSpace(guid))
            {
                return null;
            }
            var schema = ScheduleInfo.GetSchema();
            return new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>()
                .FirstOrDefault(x => x.GetEntity(schema).IsValid() && x.GetEntity(schema).Get<string>(ScheduleInfo.FieldName) == guid);
        }
    }
}
