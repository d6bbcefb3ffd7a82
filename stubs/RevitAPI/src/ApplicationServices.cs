// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>
    /// A session of the host: its open documents and library paths. `new Application()` starts a session;
    /// UIApplication.OpenAndActivateDocument (or OpenDocumentFile) reads a model file (see ModelFile).
    /// </summary>
    public partial class Application
    {
        internal Dictionary<string, string> LibraryPaths = new Dictionary<string, string>();
        internal Document ActiveDocument;
        internal UI.UIApplication UIApplication;

        public Application() { }

        public string VersionNumber => "2024";
        public string VersionName => "2024";
        public string Username => Environment.UserName;
        /// <summary>The signed-in account id: empty, as no one signs in to the stand-in.</summary>
        public string LoginUserId => "";
        public DocumentSet Documents { get; } = new DocumentSet();
        public event EventHandler<DB.Events.DocumentClosingEventArgs> DocumentClosing;
        internal void OnDocumentClosing(Document document) => DocumentClosing?.Invoke(this, new DB.Events.DocumentClosingEventArgs(document));

        /// <summary>Opens a model file, or returns the open document of that path.</summary>
        public Document OpenDocumentFile(string modelPathName)
        {
            var full = Path.GetFullPath(modelPathName);
            var open = Documents.Items.FirstOrDefault(d => string.Equals(d.PathName, full, StringComparison.OrdinalIgnoreCase));
            if (open != null) return open;
            var document = ModelFile.Load(this, full);
            Documents.Items.Add(document);
            return document;
        }
    }

    /// <summary>The session as seen by an add-in at startup.</summary>
    public partial class ControlledApplication
    {
        readonly Application application;
        internal ControlledApplication(Application application) { this.application = application; }

        public string VersionNumber => application.VersionNumber;
        public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(application.LibraryPaths);
        public void SetLibraryPaths(IDictionary<string, string> paths) => application.LibraryPaths = new Dictionary<string, string>(paths);
    }
}

namespace Autodesk.Revit.DB.Events
{
    /// <summary>Raised before a document closes.</summary>
    public partial class DocumentClosingEventArgs : EventArgs
    {
        internal DocumentClosingEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }
}
