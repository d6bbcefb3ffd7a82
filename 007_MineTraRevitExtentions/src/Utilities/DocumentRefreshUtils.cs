using System;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Regeneration before schedules are created or committed. Placeholder until the schedule job lands.
    /// </summary>
    public static class DocumentRefreshUtils
    {
        public static void RegenerateWithRefreshActiveView(Document doc)
        {
            throw new NotSupportedException();
        }

        public static void RegenerateDocument(Document doc)
        {
            throw new NotSupportedException();
        }
    }
}
