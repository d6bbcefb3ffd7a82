// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    /// <summary>Unit system the document displays values in.</summary>
    public enum DisplayUnit { IMPERIAL = 0, METRIC = 1 }

    internal enum ChangeKind { Added, Modified, Deleted }

    /// <summary>
    /// A model held in memory: its elements in creation order, the open transaction and its undo log.
    /// Every change needs an open transaction; rolling back replays the log backwards.
    /// </summary>
    public partial class Document
    {
        internal readonly List<Element> Elements = new List<Element>();
        readonly Dictionary<long, Element> byId = new Dictionary<long, Element>();
        readonly Dictionary<string, ElementId> parameterIds = new Dictionary<string, ElementId>();
        internal readonly List<Change> Log = new List<Change>();
        internal Transaction OpenTransaction;
        internal List<ElementId> Selection = new List<ElementId>();
        internal ElementId ActiveViewId = ElementId.InvalidElementId;
        long lastId;

        internal sealed class Change
        {
            public Element Element; public ChangeKind Kind; public Action Undo;
        }

        internal Document(Application application, string pathName, string title)
        {
            Application = application;
            PathName = pathName ?? "";
            Title = title;
        }

        public Application Application { get; }
        public string PathName { get; }
        public string Title { get; }
        public DisplayUnit DisplayUnitSystem { get; internal set; } = DisplayUnit.METRIC;
        public Settings Settings { get; } = new Settings();
        public bool IsModifiable => OpenTransaction != null;
        public View ActiveView => GetElement(ActiveViewId) as View;
        public Creation.Document Create => new Creation.Document(this);

        public Element GetElement(ElementId id) => id != null && byId.TryGetValue(id.Value, out var e) ? e : null;

        /// <summary>Loads a family file (a model-format &lt;Family&gt; document, see ModelFile); false when a family of that name is loaded.</summary>
        public bool LoadFamily(string filename, out Family family)
        {
            family = null;
            var name = Path.GetFileNameWithoutExtension(filename);
            var root = System.Xml.Linq.XElement.Load(filename);
            var familyName = (string)root.Attribute("name") ?? name;
            if (Elements.OfType<Family>().Any(f => f.Name == familyName)) return false;
            EnsureModifiable();
            root.SetAttributeValue("name", familyName);
            foreach (var x in root.DescendantsAndSelf()) x.SetAttributeValue("id", null);
            var added = ModelFile.ReadFamily(this, root);
            foreach (var e in added) RecordChange(e, ChangeKind.Added, () => Remove(e));
            family = added.OfType<Family>().FirstOrDefault();
            return family != null;
        }

        /// <summary>Exports the model elements (only those on the filter view's level when a plan view filters) as a plain text listing
        /// into folder/name(.ifc).</summary>
        public bool Export(string folder, string name, IFCExportOptions options)
        {
            if (!Directory.Exists(folder)) throw new ArgumentException("The folder does not exist: " + folder);
            var filterView = GetElement(options.FilterViewId) as View;
            var elements = Elements.Where(e => !e.IsElementType && e.Category != null && e.Category.CategoryType == CategoryType.Model
                && (filterView?.GenLevel == null || e.LevelId == filterView.LevelId)).ToList();
            var lines = new List<string>
            {
                "IFC export listing",
                "Document: " + Title,
                string.Format(CultureInfo.InvariantCulture, "FileVersion: {0}; ExportBaseQuantities: {1}; SpaceBoundaryLevel: {2}; WallAndColumnSplitting: {3}; FamilyMappingFile: {4}; FilterViewId: {5}",
                    (IFCVersion)Convert.ToInt32(options.FileVersion), options.ExportBaseQuantities, options.SpaceBoundaryLevel, options.WallAndColumnSplitting, options.FamilyMappingFile, options.FilterViewId),
            };
            foreach (var e in elements)
            {
                var type = GetElement(e.GetTypeId()) as ElementType;
                lines.Add(string.Join("\t", e.Id, e.Category.Name, type?.FamilyName ?? "", type?.Name ?? e.Name, GetElement(e.LevelId)?.Name ?? ""));
            }
            lines.Add("Elements: " + elements.Count);
            File.WriteAllLines(Path.Combine(folder, Path.HasExtension(name) ? name : name + ".ifc"), lines);
            return true;
        }

        /// <summary>Closes the document (not the active one). Changes are not written back to the model file.</summary>
        public bool Close() => Close(true);

        public bool Close(bool saveModified)
        {
            if (Application.ActiveDocument == this) throw new InvalidOperationException("The active document cannot be closed.");
            if (OpenTransaction != null) throw new InvalidOperationException("The document has an open transaction.");
            return Application.Documents.Remove(this);
        }

        internal ElementId NewId() => new ElementId(++lastId);
        internal void ReserveIds(long max) => lastId = Math.Max(lastId, max);

        internal ElementId GetParameterId(string name)
        {
            if (!parameterIds.TryGetValue(name, out var id)) parameterIds[name] = id = NewId();
            return id;
        }

        internal void Add(Element e)
        {
            if (byId.ContainsKey(e.Id.Value)) throw new ArgumentException("Duplicate element id " + e.Id);
            Elements.Add(e);
            byId[e.Id.Value] = e;
            lastId = Math.Max(lastId, e.Id.Value);
        }

        /// <summary>Adds an element made inside the open transaction (rolled back with it).</summary>
        internal void AddNew(Element e)
        {
            RecordChange(e, ChangeKind.Added, () => Remove(e));
            e.AddBuiltInParameters();
            Add(e);
        }

        internal void Remove(Element e)
        {
            Elements.Remove(e);
            byId.Remove(e.Id.Value);
        }

        /// <summary>Records a change of an element for rollback and updaters; needs an open transaction.</summary>
        internal void RecordChange(Element element, ChangeKind kind, Action undo)
        {
            EnsureModifiable();
            Log.Add(new Change { Element = element, Kind = kind, Undo = undo });
        }

        internal void EnsureModifiable()
        {
            if (OpenTransaction == null) throw new InvalidOperationException("Modification of the document is forbidden outside a transaction.");
        }

        internal void Undo()
        {
            for (var i = Log.Count - 1; i >= 0; i--) Log[i].Undo();
        }
    }

    /// <summary>Status of a transaction (values as in the real API).</summary>
    public enum TransactionStatus { Uninitialized = 0, Started = 1, RolledBack = 2, Committed = 3 }

    /// <summary>A named transaction: changes between Start and Commit; RollBack undoes them. Commit runs the triggered updaters.</summary>
    public partial class Transaction : IDisposable
    {
        readonly Document document;
        string name;
        TransactionStatus status;

        public Transaction(Document document) : this(document, null) { }
        public Transaction(Document document, string name) { this.document = document; this.name = name; }

        public TransactionStatus Start() => Start(name);

        public TransactionStatus Start(string transactionName)
        {
            if (status != TransactionStatus.Uninitialized) throw new InvalidOperationException("The transaction has already been started.");
            if (string.IsNullOrEmpty(transactionName)) throw new ArgumentException("The transaction has no name.");
            if (document.OpenTransaction != null)
                throw new InvalidOperationException("Starting a new transaction is not permitted. Another transaction has been started and not completed yet.");
            name = transactionName;
            document.OpenTransaction = this;
            return status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            Ensure();
            UpdaterRegistry.Run(document);
            End();
            return status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            Ensure();
            document.Undo();
            End();
            return status = TransactionStatus.RolledBack;
        }

        public TransactionStatus GetStatus() => status;

        public void Dispose()
        {
            if (status == TransactionStatus.Started) RollBack();
        }

        void Ensure()
        {
            if (status != TransactionStatus.Started) throw new InvalidOperationException("The transaction has not been started.");
        }

        void End()
        {
            document.Log.Clear();
            document.OpenTransaction = null;
        }
    }

    /// <summary>The elements a command is given (the stand-in gives none).</summary>
    public partial class ElementSet { }

    /// <summary>The categories selected when the host asks whether a command is available.</summary>
    public partial class CategorySet { }

    /// <summary>Identifies an add-in by its GUID.</summary>
    [Serializable]
    public partial class AddInId
    {
        readonly Guid guid;
        public AddInId(Guid val) { guid = val; }
        public override bool Equals(object obj) => obj is AddInId o && o.guid == guid;
        public override int GetHashCode() => guid.GetHashCode();
        public override string ToString() => guid.ToString();
    }

    /// <summary>IFC schema versions (values as in the real API).</summary>
    public enum IFCVersion { Default = 0, IFCBCA = 8, IFC2x2 = 9, IFC2x3 = 10, IFCCOBIE = 17, IFC2x3CV2 = 21, IFC4 = 23 }

    /// <summary>Options of an IFC export. FileVersion is held as an enum value of the IFCVersion numbers.</summary>
    public partial class IFCExportOptions
    {
        public bool ExportBaseQuantities { get; set; }
        public string FamilyMappingFile { get; set; } = "";
        public Enum FileVersion { get; set; } = IFCVersion.Default;
        public int SpaceBoundaryLevel { get; set; }
        public bool WallAndColumnSplitting { get; set; }
        public ElementId FilterViewId { get; set; } = ElementId.InvalidElementId;
    }
}
