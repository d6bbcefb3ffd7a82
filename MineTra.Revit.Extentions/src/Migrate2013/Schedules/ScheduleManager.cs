using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// Creates and updates the schedule of a configuration: its fields, filters and totals.
    /// </summary>
    public class ScheduleManager
    {
        /// <summary>
        /// A new schedule of the category with the fields, filters and totals; useTransaction opens
        /// its own transaction.
        /// </summary>
        public ViewSchedule CreateShedule(Document doc, ElementId categoryId, List<ElementId> paramIds, List<ElementAndParameter> filters, string scheduleName, bool useTransaction, List<ElementId> totals = null)
        {
            ViewSchedule schedule = null;
            ScheduleUtils.RunInTransaction(doc, useTransaction, () =>
            {
                schedule = ViewSchedule.CreateSchedule(doc, categoryId);
                schedule.Name = scheduleName;
                SetDefinition(schedule.Definition, paramIds, filters, totals);
            });
            return schedule;
        }

        /// <summary>
        /// Replaces the schedule's fields, filters and totals (the category stays); opens a
        /// transaction when none is open.
        /// </summary>
        public void UpdateSchedule(Document doc, ElementId categoryId, List<ElementId> paramIds, List<ElementAndParameter> filters, ViewSchedule schedule, List<ElementId> totals = null)
        {
            ScheduleUtils.RunInTransaction(doc, !doc.IsModifiable, () => SetDefinition(schedule.Definition, paramIds, filters, totals));
        }

        /// <summary>
        /// One field per parameter (totals shown as totals), one Equal filter per entry with the
        /// entry element's value (a hidden field when the parameter is not shown); an entry marked
        /// total totals its field instead.
        /// </summary>
        private static void SetDefinition(ScheduleDefinition definition, List<ElementId> paramIds, List<ElementAndParameter> filters, List<ElementId> totals)
        {
            totals = totals ?? new List<ElementId>();
            definition.ClearFilters();
            while (definition.GetFieldCount() > 0)
            {
                definition.RemoveField(0);
            }
            foreach (var id in paramIds)
            {
                var field = definition.AddField(ScheduleFieldType.Instance, id);
                if (totals.Contains(id))
                {
                    field.DisplayType = ScheduleFieldDisplayType.Totals;
                }
            }
            foreach (var filter in filters)
            {
                var field = Enumerable.Range(0, definition.GetFieldCount()).Select(definition.GetField).FirstOrDefault(x => x.ParameterId == filter.ParameterId);
                if (field == null)
                {
                    field = definition.AddField(ScheduleFieldType.Instance, filter.ParameterId);
                    field.IsHidden = true;
                }
                if (filter.IsTotal)
                {
                    field.DisplayType = ScheduleFieldDisplayType.Totals;
                    continue;
                }
                var parameter = FindParameter(filter.Element, filter.ParameterId) ?? FindParameter(filter.Element.GetObjectTypeAsElement(), filter.ParameterId);
                if (parameter != null)
                {
                    definition.AddFilter(CreateFilter(field.FieldId, parameter));
                }
            }
            definition.ShowGrandTotal = totals.Count > 0;
        }

        private static Parameter FindParameter(Element element, ElementId parameterId)
        {
            return element?.Parameters.FirstOrDefault(x => x.Id == parameterId);
        }

        private static ScheduleFilter CreateFilter(ScheduleFieldId fieldId, Parameter parameter)
        {
            switch (parameter.StorageType)
            {
                case StorageType.String:
                    return new ScheduleFilter(fieldId, ScheduleFilterType.Equal, parameter.AsString() ?? "");
                case StorageType.Double:
                    return new ScheduleFilter(fieldId, ScheduleFilterType.Equal, parameter.AsDouble());
                case StorageType.Integer:
                    return new ScheduleFilter(fieldId, ScheduleFilterType.Equal, parameter.AsInteger());
                default:
                    return new ScheduleFilter(fieldId, ScheduleFilterType.Equal, parameter.AsElementId());
            }
        }
    }
}
