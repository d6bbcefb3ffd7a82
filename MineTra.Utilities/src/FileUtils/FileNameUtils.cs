using System.IO;

namespace MineTra.Utilities.FileUtils
{
    /// <summary>
    /// File name helpers.
    /// </summary>
    public static class FileNameUtils
    {
        /// <summary>
        /// A free temporary file name in the folder of the given file ("name.ext.tmp",
        /// "name.ext.1.tmp", ...).
        /// </summary>
        public static string GetFileTempName(string path)
        {
            string tempName = path + ".tmp";
            for (int i = 1; File.Exists(tempName); i++)
                tempName = path + "." + i + ".tmp";
            return tempName;
        }
    }
}
