using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// Schedule helpers. Placeholder until the analyse-totals job lands.
    /// </summary>
    public static class ScheduleUtils
    {
        /// <summary>
        /// The category to schedule for the browser's categories.
        /// </summary>
        public static ElementId GetCategoryIdForSchedule(List<Category> categories)
        {
            throw new NotSupportedException();
        }
    }
}
