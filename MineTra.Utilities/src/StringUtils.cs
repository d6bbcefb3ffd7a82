using System.IO;
using System.Linq;
using System.Text;

namespace MineTra.Utilities
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public static class StringUtils
    {
        private static readonly char[] InvalidChars = Path.GetInvalidFileNameChars()
            .Concat(new[] { '<', '>', ':', '"', '|', '?', '*' })
            .Where(c => c != '\\' && c != '/')
            .Distinct()
            .ToArray();

        /// <summary>
        /// Replaces the characters a file name may not hold with '_' and trims blanks. Folder
        /// separators are kept, so the name may name subfolders.
        /// </summary>
        public static string PrepareFileName(string fileName)
        {
            if (fileName == null)
                return null;
            var result = new StringBuilder(fileName.Length);
            foreach (char c in fileName.Trim())
                result.Append(InvalidChars.Contains(c) ? '_' : c);
            return result.ToString();
        }
    }
}
