using System.Drawing;
using System.Windows.Forms;

namespace MineTra.ProgressBar
{
    /// <summary>
    /// One small modeless progress window for the whole process: a caption, a comment line, a
    /// moving bar and an optional Cancel button that closes the window.
    /// </summary>
    public static class Progress
    {
        private static ProgressForm form;

        public static bool IsShown => form != null && !form.IsDisposed && form.Visible;

        /// <summary>
        /// Shows the window (or reuses the open one) with the caption and an empty comment.
        /// </summary>
        public static void Show(string caption, bool showCancelButton = false)
        {
            if (form == null || form.IsDisposed)
                form = new ProgressForm();
            form.Text = caption ?? "";
            form.Comment.Text = "";
            form.CancelButtonControl.Visible = showCancelButton;
            if (!form.Visible)
                form.Show();
            Update();
        }

        public static void SetComment(string comment)
        {
            if (IsShown)
            {
                form.Comment.Text = comment ?? "";
                Update();
            }
        }

        public static void HideCancelButton()
        {
            if (form != null && !form.IsDisposed)
                form.CancelButtonControl.Visible = false;
        }

        /// <summary>
        /// Closes the window; nothing happens when none is shown.
        /// </summary>
        public static void Hide()
        {
            if (form != null && !form.IsDisposed)
                form.Close();
            form = null;
        }

        private static void Update()
        {
            form.Refresh();
            // Messages are pumped only while Cancel can be pressed.
            if (form.CancelButtonControl.Visible)
                Application.DoEvents();
        }

        private sealed class ProgressForm : Form
        {
            internal readonly Label Comment;
            internal readonly Button CancelButtonControl;

            internal ProgressForm()
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow;
                StartPosition = FormStartPosition.CenterScreen;
                ShowInTaskbar = false;
                TopMost = true;
                ControlBox = false;
                ClientSize = new Size(380, 96);
                Comment = new Label { Location = new Point(12, 10), Size = new Size(356, 20), AutoEllipsis = true };
                var bar = new System.Windows.Forms.ProgressBar { Location = new Point(12, 34), Size = new Size(356, 18), Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 };
                CancelButtonControl = new Button { Text = "Cancel", Location = new Point(293, 62), Size = new Size(75, 24) };
                CancelButtonControl.Click += (s, e) => Hide();
                Controls.AddRange(new Control[] { Comment, bar, CancelButtonControl });
            }
        }
    }
}
