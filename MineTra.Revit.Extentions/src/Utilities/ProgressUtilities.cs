using Ac.Mui;
using MineTra.ProgressBar;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Shows, updates and hides the add-in's one modeless progress window (MineTra.ProgressBar.Progress).
    /// </summary>
    public static class ProgressUtilities
    {
        /// <summary>
        /// Shows the window with text; hideCancelButton leaves the user no way to cancel.
        /// </summary>
        public static void ShowProgress(string text, bool hideCancelButton)
        {
            Progress.Show(text, !hideCancelButton);
            if (hideCancelButton)
            {
                Progress.HideCancelButton();
            }
        }

        /// <summary>
        /// Like ShowProgress with the localized text of mlCode; clearComment also empties the
        /// comment line left by an earlier run.
        /// </summary>
        public static void ShowProgressByMlCode(string mlCode, bool hideCancelButton, bool clearComment)
        {
            ShowProgress(Localization.GetString(mlCode), hideCancelButton);
            if (clearComment)
            {
                Progress.SetComment("");
            }
        }

        public static void SetComment(string comment)
        {
            Progress.SetComment(comment);
        }

        /// <summary>
        /// Hides the window; clearComment also empties its comment line.
        /// </summary>
        public static void Hide(bool clearComment = false)
        {
            if (clearComment)
            {
                Progress.SetComment("");
            }
            Progress.Hide();
        }
    }
}
