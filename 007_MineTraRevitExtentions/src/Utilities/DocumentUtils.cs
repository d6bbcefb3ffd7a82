using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Document look-ups. Placeholder until the IFC export job lands.
    /// </summary>
    public static class DocumentUtils
    {
        /// <summary>
        /// The documents linked into host.
        /// </summary>
        public static IList<Document> GetLinkedDocuments(Document host)
        {
            throw new NotSupportedException();
        }
    }
}
