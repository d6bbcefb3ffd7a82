using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace MineTra.Common.UI
{
    /// <summary>
    /// Closes a modeless window when the user activates a view of another document, since the
    /// window shows data of the document it was opened for. It lives as long as its event links.
    /// </summary>
    public class ModlessWindowDocumentChangingHelper
    {
        private readonly Window _window;
        private readonly UIApplication _uiApp;
        private readonly Document _document;

        public ModlessWindowDocumentChangingHelper(Window window, UIApplication uiApp)
        {
            _window = window;
            _uiApp = uiApp;
            _document = uiApp.ActiveUIDocument?.Document;
            _uiApp.ViewActivated += OnViewActivated;
            _window.Closed += (sender, args) => _uiApp.ViewActivated -= OnViewActivated;
        }

        private void OnViewActivated(object sender, ViewActivatedEventArgs e)
        {
            if (!e.Document.Equals(_document))
            {
                _window.Close();
            }
        }
    }
}
