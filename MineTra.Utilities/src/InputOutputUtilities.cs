using System.IO;

namespace MineTra.Utilities
{
    /// <summary>
    /// File and folder operations used by the application-data helpers.
    /// </summary>
    public static class InputOutputUtilities
    {
        public static bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Creates the folder with any missing parent folders.
        /// </summary>
        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Deletes the file if it exists; a read-only file is made writable first.
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (!File.Exists(path))
                return;
            var attributes = File.GetAttributes(path);
            if ((attributes & FileAttributes.ReadOnly) != 0)
                File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);
            File.Delete(path);
        }

        /// <summary>
        /// Copies the file, overwriting the destination; its folder is created when missing.
        /// </summary>
        public static void CopyFile(string source, string destination)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(destination));
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.Copy(source, destination, true);
        }
    }
}
