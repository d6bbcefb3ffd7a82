using System.Linq;
using System.Windows.Forms;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Finds, activates and closes the open forms of the process by their Name.
    /// </summary>
    public static class FormUtilities
    {
        /// <summary>
        /// The first open form whose Name is formName, or null.
        /// </summary>
        public static Form GetFormOpen(string formName)
        {
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == formName);
        }

        /// <summary>
        /// Restores a minimized form and brings it to the front.
        /// </summary>
        public static void ActivateForm(Form form)
        {
            if (form == null || form.IsDisposed)
            {
                return;
            }
            if (form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.Show();
            form.BringToFront();
            form.Activate();
        }

        /// <summary>
        /// Closes every open form named formName.
        /// </summary>
        public static void CloseForm(string formName)
        {
            foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Name == formName).ToList())
            {
                form.Close();
            }
        }
    }
}
