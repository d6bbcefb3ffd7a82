// Part of the plain in-memory stand-in of the Revit API (called members only).
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>The selected elements of a document.</summary>
    public partial class Selection
    {
        readonly Document document;
        internal Selection(Document document) { this.document = document; }

        public ICollection<ElementId> GetElementIds() => document.Selection.Where(id => document.GetElement(id) != null).ToList();
        public void SetElementIds(ICollection<ElementId> elementIds) => document.Selection = elementIds.ToList();
    }
}
