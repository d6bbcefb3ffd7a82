using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands
{
    /// <summary>
    /// Small modal dialogs: a list from which the user picks one name, and any input above an OK
    /// button.
    /// </summary>
    internal static class PickDialog
    {
        /// <summary>
        /// The picked name (preset is selected first), or null when cancelled.
        /// </summary>
        public static string Pick(string title, IEnumerable<string> names, string preset = null)
        {
            using (var form = new Form { Name = "PickDialog", Text = title, Width = 320, Height = 360, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false })
            {
                var list = new ListBox { Name = "listBoxNames", Dock = DockStyle.Fill };
                list.Items.AddRange(names.Cast<object>().ToArray());
                list.SelectedItem = preset;
                list.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                return ShowWithOk(form, list) ? list.SelectedItem as string : null;
            }
        }

        /// <summary>
        /// Shows form modally (over owner, when given) with input above an OK button; true when it
        /// is closed with OK.
        /// </summary>
        public static bool ShowWithOk(Form form, Control input, IWin32Window owner = null)
        {
            var ok = new Button { Name = "buttonOK", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            form.Controls.Add(input);
            form.Controls.Add(ok);
            form.AcceptButton = ok;
            return form.ShowDialog(owner) == DialogResult.OK;
        }
    }
}
