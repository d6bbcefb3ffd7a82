using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls
{
    /// <summary>
    /// Revit updater that tells the modeless modify window which elements the model changed or
    /// deleted, so it can refresh its grid. One updater per add-in id; registered when the window
    /// opens and unregistered at shutdown.
    /// </summary>
    public class ModifyModlessTriger : IUpdater
    {
        public static readonly Guid UpdaterGuid = new Guid("5B0C3D1E-7A42-4C55-9E61-2F3A8B6D4C17");

        /// <summary>
        /// Raised from Execute with the document and the ids of the changed, added and deleted
        /// elements.
        /// </summary>
        public static event Action<Document, List<ElementId>> ElementsChanged;

        private readonly UpdaterId _updaterId;

        public ModifyModlessTriger(AddInId addInId)
        {
            _updaterId = new UpdaterId(addInId, UpdaterGuid);
        }

        /// <summary>
        /// Registers the updater for addInId with triggers on any change and deletion of
        /// non-type elements; does nothing when it is already registered.
        /// </summary>
        public static void RegisterUpdater(AddInId addInId)
        {
            var updater = new ModifyModlessTriger(addInId);
            if (UpdaterRegistry.IsUpdaterRegistered(updater._updaterId))
            {
                return;
            }
            UpdaterRegistry.RegisterUpdater(updater, true);
            var filter = new ElementIsElementTypeFilter(true);
            UpdaterRegistry.AddTrigger(updater._updaterId, filter, Element.GetChangeTypeAny());
            UpdaterRegistry.AddTrigger(updater._updaterId, filter, Element.GetChangeTypeElementDeletion());
        }

        /// <summary>
        /// Removes the updater registered for addInId, if any.
        /// </summary>
        public static void UnregisterUpdater(AddInId addInId)
        {
            var updaterId = new UpdaterId(addInId, UpdaterGuid);
            if (UpdaterRegistry.IsUpdaterRegistered(updaterId))
            {
                UpdaterRegistry.UnregisterUpdater(updaterId);
            }
        }

        public void Execute(UpdaterData data)
        {
            var ids = data.GetModifiedElementIds()
                .Concat(data.GetAddedElementIds())
                .Concat(data.GetDeletedElementIds())
                .ToList();
            ElementsChanged?.Invoke(data.GetDocument(), ids);
        }

        public UpdaterId GetUpdaterId()
        {
            return _updaterId;
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.Annotations;
        }

        public string GetUpdaterName()
        {
            return "ModifyModlessTriger";
        }

        public string GetAdditionalInformation()
        {
            return "Tells the modeless modify window which elements changed.";
        }
    }
}
