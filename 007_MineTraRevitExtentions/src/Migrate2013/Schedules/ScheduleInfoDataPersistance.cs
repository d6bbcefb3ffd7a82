using System;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// Finds schedules by the ScheduleInfo stored on them. Placeholder until the analyse-totals job
    /// lands.
    /// </summary>
    public static class ScheduleInfoDataPersistance
    {
        /// <summary>
        /// The schedule whose stored guid is guid, or null (also for a blank guid).
        /// </summary>
        public static ViewSchedule GetScheduleByExtendedDataScheduleInfo(Document doc, string guid)
        {
            throw new NotSupportedException();
        }
    }
}
