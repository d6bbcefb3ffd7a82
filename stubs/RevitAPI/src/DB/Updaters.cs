// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Identifies an updater: the add-in and a GUID.</summary>
    public partial class UpdaterId
    {
        public UpdaterId(AddInId addInId, Guid guid) { AddInId = addInId; Guid = guid; }
        internal AddInId AddInId { get; }
        internal Guid Guid { get; }
        public override bool Equals(object obj) => obj is UpdaterId o && o.Guid == Guid && Equals(o.AddInId, AddInId);
        public override int GetHashCode() => Guid.GetHashCode();
    }

    /// <summary>When an updater runs relative to others.</summary>
    public enum ChangePriority { Annotations = 8 }

    /// <summary>A kind of change that triggers an updater (any change, or a deletion).</summary>
    public partial class ChangeType
    {
        internal ChangeType(ChangeKind? kind) { Kind = kind; }
        internal ChangeKind? Kind { get; }

        internal bool Matches(Document.Change change) => Kind == null || Kind == change.Kind;
    }

    /// <summary>Code run when a transaction that changes elements matching its triggers commits.</summary>
    public partial interface IUpdater
    {
        void Execute(UpdaterData data);
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
    }

    /// <summary>What an updater sees of the committing transaction.</summary>
    public partial class UpdaterData
    {
        readonly Document document;
        readonly List<Document.Change> changes;
        internal UpdaterData(Document document, List<Document.Change> changes) { this.document = document; this.changes = changes; }

        public Document GetDocument() => document;
        public ICollection<ElementId> GetAddedElementIds() => Ids(ChangeKind.Added);
        public ICollection<ElementId> GetDeletedElementIds() => Ids(ChangeKind.Deleted);
        public ICollection<ElementId> GetModifiedElementIds() => Ids(ChangeKind.Modified).Except(GetAddedElementIds()).Except(GetDeletedElementIds()).ToList();

        ICollection<ElementId> Ids(ChangeKind kind) => changes.Where(c => c.Kind == kind).Select(c => c.Element.Id).Distinct().ToList();
    }

    /// <summary>The registered updaters and their triggers (filter and change type). Commit runs each triggered updater once.</summary>
    public static partial class UpdaterRegistry
    {
        sealed class Registration
        {
            public IUpdater Updater; public List<Tuple<ElementFilter, ChangeType>> Triggers = new List<Tuple<ElementFilter, ChangeType>>();
        }

        static readonly List<Registration> registrations = new List<Registration>();

        public static void RegisterUpdater(IUpdater updater, bool isOptional)
        {
            if (IsUpdaterRegistered(updater.GetUpdaterId())) throw new ArgumentException("The updater is already registered.");
            registrations.Add(new Registration { Updater = updater });
        }

        public static bool IsUpdaterRegistered(UpdaterId id) => registrations.Any(r => r.Updater.GetUpdaterId().Equals(id));

        public static void UnregisterUpdater(UpdaterId id)
        {
            if (registrations.RemoveAll(r => r.Updater.GetUpdaterId().Equals(id)) == 0) throw new ArgumentException("The updater is not registered.");
        }

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change)
        {
            var r = registrations.FirstOrDefault(x => x.Updater.GetUpdaterId().Equals(id)) ?? throw new ArgumentException("The updater is not registered.");
            r.Triggers.Add(Tuple.Create(filter, change));
        }

        internal static void Run(Document document)
        {
            var changes = document.Log.ToList();
            if (changes.Count == 0) return;
            foreach (var r in registrations.OrderBy(x => x.Updater.GetChangePriority()).ToList())
            {
                var hit = changes.Where(c => r.Triggers.Any(t => t.Item2.Matches(c) && t.Item1.PassesFilter(c.Element))).ToList();
                if (hit.Count > 0) r.Updater.Execute(new UpdaterData(document, hit));
            }
        }
    }
}
