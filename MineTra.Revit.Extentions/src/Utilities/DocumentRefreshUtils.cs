using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Regeneration before schedules are created or committed; only inside an open transaction.
    /// </summary>
    public static class DocumentRefreshUtils
    {
        public static void RegenerateWithRefreshActiveView(Document doc)
        {
            RegenerateDocument(doc);
        }

        public static void RegenerateDocument(Document doc)
        {
            if (doc.IsModifiable)
            {
                doc.Regenerate();
            }
        }
    }
}
