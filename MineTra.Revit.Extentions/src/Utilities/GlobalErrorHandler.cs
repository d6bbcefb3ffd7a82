using System;
using System.Windows.Forms;
using Ac.Mui;
using MineTra.Utilities.AppDomainUtils;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Checks that must pass before any command runs.
    /// </summary>
    public static class GlobalErrorHandler
    {
        /// <summary>
        /// True, after telling the user, when the application-data folder is not writable, since
        /// every command keeps its settings there.
        /// </summary>
        public static bool HaveGlobalErrors()
        {
            if (ApplicationData.CheckWritePermissionsInApplicationDataFolder())
            {
                return false;
            }
            string text = Localization.GetString("messageNoWritePermissionsInApplicationDataFolder",
                "The application data folder is not writable. Please check the permissions of this folder:");
            MessageBoxUtilities.ShowMessage1(text + Environment.NewLine + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), MessageBoxIcon.Error);
            return true;
        }
    }
}
