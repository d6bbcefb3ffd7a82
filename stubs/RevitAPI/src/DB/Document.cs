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
            public Element Element; public ChangeKind Kind; public Action Undo; public ElementId ParameterId;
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
        public bool IsModified { get; internal set; }
        public bool IsModifiable => OpenTransaction != null;
        public bool IsReadOnly => false;
        public bool IsFamilyDocument => false;
        /// <summary>True when an element of another open document links this model.</summary>
        public bool IsLinked => Application.Documents.Items.Any(d => d != this
            && d.Elements.OfType<RevitLinkInstance>().Any(l => string.Equals(Path.GetFullPath(l.LinkPath), PathName, StringComparison.OrdinalIgnoreCase)));
        public bool IsValidObject => Application.Documents.Contains(this);
        public View ActiveView => GetElement(ActiveViewId) as View;
        public Creation.Document Create => new Creation.Document(this);

        public Element GetElement(ElementId id) => id != null && byId.TryGetValue(id.Value, out var e) ? e : null;
        public Element GetElement(string uniqueId) => Elements.FirstOrDefault(e => e.UniqueId == uniqueId);

        /// <summary>Deletes the elements and what depends on them (instances of a type, types of a family, hosted and nested instances).</summary>
        public ICollection<ElementId> Delete(ElementId elementId) => Delete(new List<ElementId> { elementId });

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            var doomed = new List<Element>();
            var queue = new Queue<Element>(elementIds.Select(GetElement).Where(e => e != null));
            while (queue.Count > 0)
            {
                var e = queue.Dequeue();
                if (doomed.Contains(e)) continue;
                doomed.Add(e);
                foreach (var d in Elements.Where(x => x.GetTypeId() == e.Id || (x as FamilySymbol)?.FamilyId == e.Id
                    || (x as FamilyInstance)?.HostId == e.Id || (x as FamilyInstance)?.SuperComponentId == e.Id))
                    queue.Enqueue(d);
            }
            foreach (var e in doomed)
            {
                var index = Elements.IndexOf(e);
                RecordChange(e, ChangeKind.Deleted, () => { Elements.Insert(index, e); byId[e.Id.Value] = e; }, null);
                Elements.RemoveAt(index);
                byId.Remove(e.Id.Value);
            }
            return doomed.Select(e => e.Id).ToList();
        }

        /// <summary>Loads a family file (a model-format &lt;Family&gt; document, see ModelFile); false when a family of that name is loaded.</summary>
        public bool LoadFamily(string filename) => LoadFamily(filename, out _);

        public bool LoadFamily(string filename, out Family family)
        {
            family = null;
            var name = Path.GetFileNameWithoutExtension(filename);
            var root = System.Xml.Linq.XElement.Load(filename);
            var familyName = (string)root.Attribute("name") ?? name;
            if (Elements.OfType<Family>().Any(f => f.Name == familyName)) return false;
            if (OpenTransaction == null) throw new InvalidOperationException("Modification of the document is forbidden outside a transaction.");
            root.SetAttributeValue("name", familyName);
            foreach (var x in root.DescendantsAndSelf()) x.SetAttributeValue("id", null);
            var added = ModelFile.ReadFamily(this, root);
            foreach (var e in added) RecordChange(e, ChangeKind.Added, () => Remove(e), null);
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
            Application.OnDocumentClosing(this);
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
            RecordChange(e, ChangeKind.Added, () => Remove(e), null);
            e.AddBuiltInParameters();
            Add(e);
        }

        internal void Remove(Element e)
        {
            Elements.Remove(e);
            byId.Remove(e.Id.Value);
        }

        /// <summary>Records a change of an element for rollback and updaters; needs an open transaction.</summary>
        internal void RecordChange(Element element, ChangeKind kind, Action undo, ElementId parameterId)
        {
            if (OpenTransaction == null) throw new InvalidOperationException("Modification of the document is forbidden outside a transaction.");
            Log.Add(new Change { Element = element, Kind = kind, Undo = undo, ParameterId = parameterId });
            IsModified = true;
        }

        internal void UndoTo(int mark)
        {
            for (var i = Log.Count - 1; i >= mark; i--) Log[i].Undo();
            Log.RemoveRange(mark, Log.Count - mark);
        }
    }

    /// <summary>The open documents of a session.</summary>
    public partial class DocumentSet : System.Collections.IEnumerable
    {
        internal readonly List<Document> Items = new List<Document>();
        public int Size => Items.Count;
        public bool IsEmpty => Items.Count == 0;
        public bool Contains(Document document) => Items.Contains(document);
        internal bool Remove(Document document) => Items.Remove(document);
        public System.Collections.IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>Status of a transaction (values as in the real API).</summary>
    public enum TransactionStatus { Uninitialized = 0, Started = 1, RolledBack = 2, Committed = 3, Pending = 4, Error = 5, Proceed = 6 }

    /// <summary>A named transaction: changes between Start and Commit; RollBack undoes them. Commit runs the triggered updaters.</summary>
    public partial class Transaction : IDisposable
    {
        readonly Document document;
        string name;
        TransactionStatus status;
        bool wasModified;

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
            wasModified = document.IsModified;
            document.OpenTransaction = this;
            document.Log.Clear();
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
            document.UndoTo(0);
            document.IsModified = wasModified;
            End();
            return status = TransactionStatus.RolledBack;
        }

        public TransactionStatus GetStatus() => status;
        public string GetName() => name;
        public void SetName(string transactionName) => name = transactionName;
        public bool HasStarted() => status != TransactionStatus.Uninitialized;
        public bool HasEnded() => status == TransactionStatus.Committed || status == TransactionStatus.RolledBack;
        public bool IsValidObject => true;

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

    /// <summary>A set of elements.</summary>
    public partial class ElementSet : System.Collections.IEnumerable
    {
        readonly List<Element> items = new List<Element>();
        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public bool Insert(Element element) { if (items.Contains(element)) return false; items.Add(element); return true; }
        public bool Contains(Element element) => items.Contains(element);
        public int Erase(Element element) => items.Remove(element) ? 1 : 0;
        public void Clear() => items.Clear();
        public System.Collections.IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>A set of categories.</summary>
    public partial class CategorySet : System.Collections.IEnumerable
    {
        readonly List<Category> items = new List<Category>();
        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public bool Insert(Category category) { if (items.Contains(category)) return false; items.Add(category); return true; }
        public bool Contains(Category category) => items.Contains(category);
        public void Clear() => items.Clear();
        public System.Collections.IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>Identifies an add-in by its GUID.</summary>
    [Serializable]
    public partial class AddInId
    {
        readonly Guid guid;
        public AddInId(Guid val) { guid = val; }
        public Guid GetGUID() => guid;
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
