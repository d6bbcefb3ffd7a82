using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MineTra.ElementExtentions
{
    /// <summary>
    /// Holds the Revit application a window works on. The active document is read on each access,
    /// so it follows document switches; one transaction at a time can be opened through it.
    /// </summary>
    public class DocumentContainer
    {
        private Transaction _transaction;

        /// <param name="readOnly">No transaction can be started through this container.</param>
        /// <param name="modeless">The container serves a modeless window; nothing here depends on it.</param>
        public DocumentContainer(UIApplication uiApp, bool readOnly = false, bool modeless = false)
        {
            UiApp = uiApp;
            ReadOnly = readOnly;
        }

        public UIApplication UiApp { get; }
        public bool ReadOnly { get; }

        public UIDocument ActiveUiDocument => UiApp?.ActiveUIDocument;

        public Document CurrentProjectDocument => ActiveUiDocument?.Document;

        /// <summary>
        /// Starts a transaction on the current document. Returns false when read-only, when one is
        /// already open, or when Revit does not start it.
        /// </summary>
        public bool StartTransaction(string name)
        {
            if (ReadOnly || IsTransactionStarted())
            {
                return false;
            }
            _transaction = new Transaction(CurrentProjectDocument, name);
            return _transaction.Start() == TransactionStatus.Started;
        }

        /// <summary>
        /// Commits the open transaction; does nothing when none is open.
        /// </summary>
        public void CommitTransaction()
        {
            if (IsTransactionStarted())
            {
                _transaction.Commit();
            }
            _transaction = null;
        }

        private bool IsTransactionStarted()
        {
            return _transaction != null && _transaction.GetStatus() == TransactionStatus.Started;
        }
    }
}
