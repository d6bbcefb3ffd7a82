using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.UI;

namespace MineTra.Tests
{
    /// <summary>
    /// Closes the modal dialogs that the code under test opens and records their texts.
    /// </summary>
    public static class Dialogs
    {
        public static readonly List<string> Texts = new List<string>();

        /// <summary>Runs the action while a timer closes every modal form (or the one that
        /// <paramref name="answer"/> handles) and records its caption, its message and its controls' texts.</summary>
        public static T Run<T>(Func<T> action, Func<Form, bool> answer = null)
        {
            Texts.Clear();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Texts.Add(TextOf(form));
                    if (answer == null || !answer(form))
                        form.Close();
                }
            };
            timer.Start();
            try { return action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        public static void Run(Action action, Func<Form, bool> answer = null) => Run(() => { action(); return 0; }, answer);

        public static string All => string.Join("\n", Texts);

        /// <summary>The texts of a form: caption, the message a message box draws, and every control.</summary>
        public static string TextOf(Control control)
        {
            var texts = new List<string> { control.Text };
            var message = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (message != null)
                texts.Add((string)message.GetValue(control));
            foreach (Control child in control.Controls)
                texts.Add(TextOf(child));
            return string.Join("|", texts);
        }

        /// <summary>Closes every form left open by a test.</summary>
        public static void CloseAll()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
        }
    }

    /// <summary>Opens model files of the Revit stand-in as the active document.</summary>
    public static class Models
    {
        public static UIApplication Open(string modelXml)
        {
            var path = Path.Combine(Path.GetTempPath(), "minetra-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, modelXml);
            var uiApp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            uiApp.OpenAndActivateDocument(path);
            return uiApp;
        }
    }
}
