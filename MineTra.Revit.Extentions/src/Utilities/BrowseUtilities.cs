using System.IO;
using System.Windows.Forms;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// File choice dialogs.
    /// </summary>
    public static class BrowseUtilities
    {
        /// <summary>
        /// Lets the user pick a file; returns its path, or "" when cancelled. save picks a file to
        /// write instead of one to open; checkFileExists refuses names that do not exist; title
        /// is the dialog's title when not blank.
        /// </summary>
        public static string BrowseForFilePath(string currentPath, string filter, bool save, bool checkFileExists, string title)
        {
            FileDialog dialog = save ? new SaveFileDialog() : new OpenFileDialog { CheckFileExists = checkFileExists };
            using (dialog)
            {
                dialog.Filter = filter;
                if (!string.IsNullOrWhiteSpace(title))
                {
                    dialog.Title = title;
                }
                if (!string.IsNullOrWhiteSpace(currentPath))
                {
                    string folder = Path.GetDirectoryName(currentPath);
                    if (Directory.Exists(folder))
                    {
                        dialog.InitialDirectory = folder;
                    }
                    dialog.FileName = Path.GetFileName(currentPath);
                }
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }
    }
}
