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
        internal readonly List<Document> Documents = new List<Document>();
        internal Document ActiveDocument;
        internal UI.UIApplication UIApplication;

        public Application() { }

        public string VersionNumber => "2024";
        /// <summary>The signed-in account id: empty, as no one signs in to the stand-in.</summary>
        public string LoginUserId => "";

        /// <summary>Opens a model file, or returns the open document of that path.</summary>
        public Document OpenDocumentFile(string modelPathName)
        {
            var full = Path.GetFullPath(modelPathName);
            var open = Documents.FirstOrDefault(d => string.Equals(d.PathName, full, StringComparison.OrdinalIgnoreCase));
            if (open != null) return open;
            var document = ModelFile.Load(this, full);
            Documents.Add(document);
            return document;
        }
    }

    /// <summary>The session as seen by an add-in at startup.</summary>
    public partial class ControlledApplication
    {
        readonly Application application;
        internal ControlledApplication(Application application) { this.application = application; }

        public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(application.LibraryPaths);
        public void SetLibraryPaths(IDictionary<string, string> paths) => application.LibraryPaths = new Dictionary<string, string>(paths);
    }
}
