using System;
using System.Drawing;
using System.Windows.Forms;

namespace MineTra.ProgressBar
{
    /// <summary>
    /// One small modeless progress window for the whole process: a caption, a comment line, a bar
    /// (moving while no position is given) and an optional Cancel button.
    /// </summary>
    public static class Progress
    {
        private static ProgressForm form;

        /// <summary>
        /// True once the user pressed Cancel in the window shown last.
        /// </summary>
        public static bool Cancelled { get; private set; }

        public static bool IsShown => form != null && !form.IsDisposed && form.Visible;

        /// <summary>
        /// Shows the window (or reuses the open one) with the caption and an empty comment.
        /// </summary>
        public static void Show(string caption, bool showCancelButton = false)
        {
            if (form == null || form.IsDisposed)
                form = new ProgressForm();
            Cancelled = false;
            form.Text = caption ?? "";
            form.Comment.Text = "";
            form.CancelButtonControl.Visible = showCancelButton;
            SetPosition(0, 0);
            if (!form.Visible)
                form.Show();
            Update();
        }

        public static void SetCaption(string caption)
        {
            if (IsShown)
            {
                form.Text = caption ?? "";
                Update();
            }
        }

        public static void SetComment(string comment)
        {
            if (IsShown)
            {
                form.Comment.Text = comment ?? "";
                Update();
            }
        }

        /// <summary>
        /// Sets the bar to value of maximum; a maximum of 0 or less makes the bar move without a
        /// position.
        /// </summary>
        public static void SetPosition(int value, int maximum)
        {
            if (form == null || form.IsDisposed)
                return;
            var bar = form.Bar;
            if (maximum <= 0)
            {
                bar.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                bar.Style = ProgressBarStyle.Continuous;
                bar.Maximum = maximum;
                bar.Value = Math.Max(0, Math.Min(maximum, value));
            }
            if (form.Visible)
                Update();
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
            internal readonly System.Windows.Forms.ProgressBar Bar;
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
                Bar = new System.Windows.Forms.ProgressBar { Location = new Point(12, 34), Size = new Size(356, 18), MarqueeAnimationSpeed = 30 };
                CancelButtonControl = new Button { Text = "Cancel", Location = new Point(293, 62), Size = new Size(75, 24) };
                CancelButtonControl.Click += (s, e) => Cancelled = true;
                Controls.AddRange(new Control[] { Comment, Bar, CancelButtonControl });
            }
        }
    }
}
