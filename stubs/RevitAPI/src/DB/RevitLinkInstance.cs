// Part of the plain in-memory stand-in of the Revit API (called members only): linked models.
using System.IO;

namespace Autodesk.Revit.DB
{
    /// <summary>An instance of a linked model (model file: &lt;Link path="other.xml" /&gt;, the path relative to the model).</summary>
    public partial class RevitLinkInstance : Element
    {
        internal RevitLinkInstance(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }

        internal string LinkPath;

        /// <summary>The linked model (opened, or taken when open); null when its file is missing.</summary>
        public Document GetLinkDocument() => File.Exists(LinkPath) ? Document.Application.OpenDocumentFile(LinkPath) : null;
    }
}
