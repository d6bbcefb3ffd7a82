using System;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// The configuration guid stored on a schedule. Placeholder until the analyse-totals job lands.
    /// </summary>
    public class ScheduleInfo
    {
        public ScheduleInfo(string guid)
        {
            throw new NotSupportedException();
        }

        public void PersistOn(ViewSchedule schedule)
        {
            throw new NotSupportedException();
        }
    }
}
