using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Document look-ups.
    /// </summary>
    public static class DocumentUtils
    {
        /// <summary>
        /// The loaded documents of the models linked into host, each once.
        /// </summary>
        public static IList<Document> GetLinkedDocuments(Document host)
        {
            return new FilteredElementCollector(host).OfClass(typeof(RevitLinkInstance)).Cast<RevitLinkInstance>()
                .Select(x => x.GetLinkDocument()).Where(x => x != null).Distinct().ToList();
        }
    }
}
