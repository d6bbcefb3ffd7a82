/*
 * Reports an exception in two ways: it writes the full text to Trace as an error, then shows a
 * modal dialog. The dialog has the innermost message at the top and the complete details below. A
 * private resizable form builds the dialog, and Show disposes it once it closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MineTra.LoggingUtility.ExceptionHandlingForms
{
    /// <summary>
    /// Shows an exception to the user in a modal error dialog (message and details) and writes it
    /// to the trace output.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void Show(Exception e)
        {
            // A null exception is ignored, so nothing is traced or shown.
            if (e == null)
                return;
            // The trace is written before the dialog blocks, so the error is logged even if the
            // user never closes the dialog.
            Trace.TraceError(e.ToString());
            using (var form = new ExceptionForm(e))
            {
                form.ShowDialog();
            }
        }

        private sealed class ExceptionForm : Form
        {
            internal ExceptionForm(Exception e)
            {
                Text = "Error";
                StartPosition = FormStartPosition.CenterScreen;
                MinimizeBox = false;
                MaximizeBox = false;
                ShowInTaskbar = false;
                ClientSize = new Size(520, 300);
                // GetBaseException gives the innermost cause, so for a wrapped exception the
                // headline shows the root message, not the wrapper's.
                var message = new Label
                {
                    Text = e.GetBaseException().Message,
                    Location = new Point(12, 12),
                    Size = new Size(496, 40),
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
                };
                // Anchoring to all four sides makes the details box grow with the resizable form.
                // WordWrap off keeps stack-trace lines whole, with horizontal scrolling.
                var details = new TextBox
                {
                    Text = e.ToString(),
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    Location = new Point(12, 56),
                    Size = new Size(496, 196),
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
                };
                var ok = new Button
                {
                    Text = "OK",
                    DialogResult = DialogResult.OK,
                    Location = new Point(433, 264),
                    Size = new Size(75, 24),
                    Anchor = AnchorStyles.Bottom | AnchorStyles.Right
                };
                Controls.AddRange(new Control[] { message, details, ok });
                // OK also serves as the cancel button, so Esc closes the dialog like Enter does.
                AcceptButton = ok;
                CancelButton = ok;
            }
        }
    }
}
