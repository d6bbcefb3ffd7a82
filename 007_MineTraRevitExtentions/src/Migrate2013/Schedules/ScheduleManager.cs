using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// Creates and updates the schedule of a configuration. Placeholder until the analyse-totals
    /// job lands.
    /// </summary>
    public class ScheduleManager
    {
        public ScheduleManager()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A new schedule of the category with the fields, filters and totals; useTransaction opens
        /// its own transaction.
        /// </summary>
        public ViewSchedule CreateShedule(Document doc, ElementId categoryId, List<ElementId> paramIds, List<ElementAndParameter> filters, string scheduleName, bool useTransaction, List<ElementId> totals = null)
        {
            throw new NotSupportedException();
        }

        public void UpdateSchedule(Document doc, ElementId categoryId, List<ElementId> paramIds, List<ElementAndParameter> filters, ViewSchedule schedule, List<ElementId> totals = null)
        {
            throw new NotSupportedException();
        }
    }
}
