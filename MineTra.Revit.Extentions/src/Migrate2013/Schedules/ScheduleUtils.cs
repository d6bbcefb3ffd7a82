using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Migrate2013.Schedules
{
    /// <summary>
    /// Schedule helpers.
    /// </summary>
    public static class ScheduleUtils
    {
        /// <summary>
        /// The category of a single-category browser; InvalidElementId (a multi-category schedule) otherwise.
        /// </summary>
        public static ElementId GetCategoryIdForSchedule(List<Category> categories)
        {
            return categories != null && categories.Count == 1 ? categories[0].Id : ElementId.InvalidElementId;
        }

        /// <summary>
        /// Runs the change inside its own transaction when asked to, else in the caller's.
        /// </summary>
        public static void RunInTransaction(Document doc, bool useTransaction, System.Action change)
        {
            if (!useTransaction)
            {
                change();
                return;
            }
            using (var transaction = new Transaction(doc, "Schedule"))
            {
                transaction.Start();
                change();
                transaction.Commit();
            }
        }
    }
}
