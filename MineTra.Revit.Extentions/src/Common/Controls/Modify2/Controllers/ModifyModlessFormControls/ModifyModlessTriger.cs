using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls
{
    /// <summary>
    /// Revit updater that tells the modeless modify window which elements the model changed or
    /// deleted, so it can refresh its grid. One updater per session; registered when the window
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

        /// <summary>
        /// The id the updater was registered under: the add-in id active when the window's command
        /// ran, which is not the application's id that shutdown passes.
        /// </summary>
        private static UpdaterId _registeredId;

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
            if (_registeredId != null && UpdaterRegistry.IsUpdaterRegistered(_registeredId))
            {
                return;
            }
            var updater = new ModifyModlessTriger(addInId);
            UpdaterRegistry.RegisterUpdater(updater, true);
            _registeredId = updater._updaterId;
            var filter = new ElementIsElementTypeFilter(true);
            UpdaterRegistry.AddTrigger(updater._updaterId, filter, Element.GetChangeTypeAny());
            UpdaterRegistry.AddTrigger(updater._updaterId, filter, Element.GetChangeTypeElementDeletion());
        }

        /// <summary>
        /// Removes the registered updater, if any, else the one of addInId.
        /// </summary>
        public static void UnregisterUpdater(AddInId addInId)
        {
            var updaterId = _registeredId ?? new UpdaterId(addInId, UpdaterGuid);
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
