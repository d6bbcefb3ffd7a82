// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    /// <summary>Result of a command or application call (values as in the real API).</summary>
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    /// <summary>An add-in application: called at startup and shutdown.</summary>
    public partial interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    /// <summary>An add-in command.</summary>
    public partial interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    /// <summary>What a command receives: the UI session.</summary>
    public partial class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
    }

    /// <summary>
    /// The UI session. `new UIApplication(new Application())` then OpenAndActivateDocument(modelFile) gives a session with an
    /// active document; the last UIApplication made is the one external events run with.
    /// </summary>
    public partial class UIApplication
    {
        internal static UIApplication Current;

        public UIApplication(Application application)
        {
            Application = application;
            application.UIApplication = this;
            Current = this;
        }

        public Application Application { get; }
        /// <summary>The add-in whose application starts or whose command runs (the host sets it meanwhile), else null.</summary>
        public AddInId ActiveAddInId { get; internal set; }

        public UIDocument ActiveUIDocument =>
            Application.ActiveDocument != null ? new UIDocument(Application.ActiveDocument) : null;

        /// <summary>Opens the model file (or takes its open document) and makes it the active document.</summary>
        public UIDocument OpenAndActivateDocument(string modelPathName)
        {
            var document = Application.OpenDocumentFile(modelPathName);
            var previous = Application.ActiveDocument?.ActiveView;
            Application.ActiveDocument = document;
            if (document.ActiveView != null && document.ActiveView != previous) OnViewActivated(document);
            return new UIDocument(document);
        }

        public event EventHandler<Events.ViewActivatedEventArgs> ViewActivated;

        internal void OnViewActivated(Document document) => ViewActivated?.Invoke(this, new Events.ViewActivatedEventArgs(document));
    }

    /// <summary>A document as shown in the UI: active view and selection (shared by all UIDocuments of the document).</summary>
    public partial class UIDocument
    {
        public UIDocument(Document document) { Document = document; }

        public Document Document { get; }
        public UIApplication Application => Document.Application.UIApplication;
        public Selection.Selection Selection => new Selection.Selection(Document);

        public View ActiveView
        {
            get => Document.ActiveView;
            set
            {
                var previous = Document.ActiveView;
                Document.ActiveViewId = value?.Id ?? throw new ArgumentNullException(nameof(value));
                if (previous != value) Application?.OnViewActivated(Document);
            }
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    /// <summary>Raised after a view became the active one.</summary>
    public partial class ViewActivatedEventArgs : EventArgs
    {
        internal ViewActivatedEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }
}
