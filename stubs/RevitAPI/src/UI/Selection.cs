// Part of the plain in-memory stand-in of the Revit API (called members only).
// Picking in a view is stood in for by a dialog that lists the pickable elements to tick.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>What a pick picks.</summary>
    public enum ObjectType { Nothing = 0, Element = 1, PointOnElement = 2, Edge = 3, Face = 4, LinkedElement = 5, Subelement = 6 }

    /// <summary>Limits what a pick may pick.</summary>
    public partial interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    /// <summary>The selected elements of a document, and picking.</summary>
    public partial class Selection
    {
        readonly Document document;
        internal Selection(Document document) { this.document = document; }

        public ICollection<ElementId> GetElementIds() => document.Selection.Where(id => document.GetElement(id) != null).ToList();
        public void SetElementIds(ICollection<ElementId> elementIds) => document.Selection = elementIds.ToList();

        public IList<Reference> PickObjects(ObjectType objectType) => PickObjects(objectType, null, "");
        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt) => PickObjects(objectType, null, statusPrompt);

        /// <summary>Lets the user tick elements in a dialog (the model's elements, or those the filter allows); Cancel throws OperationCanceledException.</summary>
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            if (objectType != ObjectType.Element) throw new ArgumentException("Only elements can be picked.");
            var candidates = document.Elements.Where(e => !e.IsElementType && e.Category != null && (selectionFilter == null || selectionFilter.AllowElement(e))).ToList();
            using (var form = new Form { Name = "PickObjects", Text = statusPrompt, Width = 420, Height = 420, StartPosition = FormStartPosition.CenterScreen })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                list.Items.AddRange(candidates.Select(e => (object)$"{e.Id}  {e.Category.Name}: {e.Name}").ToArray());
                var ok = new Button { Text = "Finish", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK) throw new Exceptions.OperationCanceledException("The user cancelled the pick.");
                return list.CheckedIndices.Cast<int>().Select(i => new Reference(candidates[i])).ToList();
            }
        }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>A reference to an element.</summary>
    public partial class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public ElementId ElementId { get; }
    }
}

namespace Autodesk.Revit.Exceptions
{
    /// <summary>The user cancelled an operation.</summary>
    public partial class OperationCanceledException : InvalidOperationException
    {
        public OperationCanceledException(string message) : base(message) { }
    }
}
