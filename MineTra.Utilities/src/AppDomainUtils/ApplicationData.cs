/*
 * Resolves per-user file and folder paths, mostly under the roaming application-data folder. Paths
 * are built from a product folder name and a sub-product folder name, which come from resources
 * unless ConfigAppDomain holds a value under the matching key. The file getters other than
 * GetFullPath create missing folder levels. When the target file already exists, they apply a
 * FileExistsAction: leave it, delete it, or pick the first free numbered name. The XML helpers
 * resolve their path through these getters before calling the shared Serializer, so saving,
 * loading, deleting and renaming by short name all land in the same folder. The last methods edit
 * the host's library path dictionary through the Revit UIControlledApplication.
 */
using Autodesk.Revit.UI;

using System;
using System.Collections.Generic;
using System.IO;

namespace MineTra.Utilities.AppDomainUtils
{
    /// <summary>
    /// Builds per-user paths under the roaming or local application-data folder. Product and
    /// sub-product folder names come from resources unless they are overridden by ConfigAppDomain
    /// values.
    /// </summary>
    public class ApplicationData
    {
        #region Enum
        /// <summary>
        /// Says what to do when the target file already exists. AddIndex appends 1, 2, ... before
        /// the extension until a free name is found. DeleteOrAddIndex does that only if the delete
        /// throws.
        /// </summary>
        public enum FileExistsAction
        {
            /// <summary>
            /// None returns the path of the existing file and leaves that file untouched.
            /// </summary>
            None,
            /// <summary>
            /// Delete removes the existing file, so the returned path names a spot the caller can
            /// write to.
            /// </summary>
            Delete,
            DeleteOrAddIndex,
            AddIndex
        }
        #endregion

        #region Public static
        /// <summary>
        /// The bool maps true to Delete and false to None, so this overload never switches to a
        /// numbered name.
        /// </summary>
        public static string GetFileName(string FileName, bool DeleteIfExist)
        {
            return GetFileName(FileName, DeleteIfExist == true ? FileExistsAction.Delete : FileExistsAction.None);
        }
        /// <summary>
        /// Same bool mapping as the GetFileName overload above, but the file goes in the product
        /// folder with no sub-product level.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, bool DeleteIfExist)
        {
            return GetFileNameInToolsFolder(FileName, DeleteIfExist == true ? FileExistsAction.Delete : FileExistsAction.None);
        }
        /// <summary>
        /// Only builds the path; nothing is created on disk. Example: with product "P", sub-product
        /// "S" and no keys set, the result is the roaming folder plus "P\S".
        /// </summary>
        public static string GetApplicationDataAndToolFolder()
        {
            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string originalProductE1 = Properties.Resources.ApplicationData_ProductE1;
            string originalSubProductE1 = Properties.Resources.ApplicationData_SubProductE1;
            // GetValue returns the resource value when the AppDomain key was never set, so an
            // override applies only after something such as InitAppDomain has stored it.
            string productE1 = ConfigAppDomain.GetValue("ApplicationData_ProductE1", originalProductE1);
            string subProductE1 = ConfigAppDomain.GetValue("ApplicationData_SubProductE1", originalSubProductE1);
            // The _HACK key, when set, overrides both the resource value and the
            // ApplicationData_SubProductE1 override.
            subProductE1 = ConfigAppDomain.GetValue("ApplicationData_SubProductE1_HACK", subProductE1);
            string folderApp = Path.Combine(productE1, subProductE1);
            return Path.Combine(folderAppData, folderApp);
        }
        /// <summary>
        /// The folder is created by default. The other GetApplicationDataAndToolFolder overloads do
        /// not create it unless asked to.
        /// </summary>
        public static string GetFolderInApplicationDataAndToolFolder(string folderName, bool createIfNotExist = true)
        {
            // This starts from the override-aware folder of the no-argument overload, so the _HACK
            // key applies here too.
            string toolFolder = GetApplicationDataAndToolFolder();
            string folder = Path.Combine(toolFolder, folderName);
            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(folder))
                InputOutputUtilities.CreateDirectory(folder);
            return folder;
        }
        /// <summary>
        /// Here toolName replaces the sub-product folder entirely, so the sub-product overrides and
        /// the _HACK key are not consulted.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string toolName, bool createIfNotExist = false)
        {
            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string originalProductE1 = Properties.Resources.ApplicationData_ProductE1;
            string productE1 = ConfigAppDomain.GetValue("ApplicationData_ProductE1", originalProductE1);
            string subProductE1 = toolName;
            string folderApp = Path.Combine(productE1, subProductE1);
            string folder = Path.Combine(folderAppData, folderApp);
            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(folder))
                InputOutputUtilities.CreateDirectory(folder);

            return folder;
        }

        /// <summary>
        /// Neither name passes through resources or ConfigAppDomain, and no folder is created.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string t4rName, string toolWithVersionName)
        {
            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            return Path.Combine(folderAppData, t4rName, toolWithVersionName);
        }

        /// <summary>
        /// Returns the product-level folder with the product override applied. It adds no
        /// sub-product level and creates nothing.
        /// </summary>
        public static string GetApplicationData()
        {
            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string originalProductE1 = Properties.Resources.ApplicationData_ProductE1;
            string productE1 = ConfigAppDomain.GetValue("ApplicationData_ProductE1", originalProductE1);
            return Path.Combine(folderAppData, productE1);
        }
        /// <summary>
        /// The main resolver behind the short-name helpers below. It cleans the name, picks the
        /// product and sub-product folders, and moves any subfolder of FileName into the folder
        /// part. It then creates the missing levels and applies fileExistsAction.
        /// </summary>
        public static string GetFileName(string FileName, FileExistsAction fileExistsAction)
        {
            // The name is cleaned before combining. It may still contain subfolders, which are
            // split off below.
            FileName = MineTra.Utilities.StringUtils.PrepareFileName(FileName);

            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string originalProductE1 = Properties.Resources.ApplicationData_ProductE1;
            string originalSubProductE1 = Properties.Resources.ApplicationData_SubProductE1;
            string productE1 = ConfigAppDomain.GetValue("ApplicationData_ProductE1", originalProductE1);
            string subProductE1 = ConfigAppDomain.GetValue("ApplicationData_SubProductE1", originalSubProductE1);
            // In these modes the sub-product folder comes from the StaticFolder key instead of the
            // normal sub-product value. The _HACK key can still override it.
            if (ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
            {
                // When the StaticFolder key is unset, the fallback is the resource sub-product,
                // not the ApplicationData_SubProductE1 override. So with that override set to
                // "CLT", the name "CLT" itself is not used as the folder.
                subProductE1 = ConfigAppDomain.GetValue("ApplicationData_SubProductE1StaticFolder", originalSubProductE1);
            }
            subProductE1 = ConfigAppDomain.GetValue("ApplicationData_SubProductE1_HACK", subProductE1);
            string folderApp = Path.Combine(productE1, subProductE1);
            string fullPath = Path.Combine(folderApp, FileName);
            // A FileName such as "sub\a.xml" moves "sub" into the folder part, so the subfolder
            // gets created with the rest. Example: folderApp "P\S" becomes "P\S\sub", leaving
            // "a.xml".
            string oldFileName = Path.GetFileName(fullPath);
            folderApp = Path.GetDirectoryName(fullPath);
            string folder = Path.Combine(folderAppData, folderApp);
            // The check is on the full folder, so the level-by-level loop runs only when the
            // deepest level is missing.
            if (!Directory.Exists(folder))
            {
                // Each level is created one at a time. This assumes backslash separators in the
                // resource and override values.
                string[] folders = folderApp.Split('\\');
                // f starts at the roaming root and grows by one segment per pass. Example:
                // folderApp "P\S\sub" creates P, then P\S, then P\S\sub, skipping any level that
                // already exists.
                string f = folderAppData;
                for (int i = 0; i < folders.Length; i++)
                {
                    f = Path.Combine(f, folders[i]);
                    if (!Directory.Exists(f))
                        Directory.CreateDirectory(f);
                }
            }

            // The result is joined with a literal backslash rather than Path.Combine. The file
            // itself is never created here.
            string res = folder + "\\" + oldFileName;
            // With None, or when the file is absent, res is returned exactly as built above.
            if (System.IO.File.Exists(res))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        // res still names the original path after this call, and that path is what
                        // the caller gets back to write to.
                        InputOutputUtilities.DeleteFile(res);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            // File.Delete is called directly so that its exception reaches the
                            // catch and switches to a numbered name. An example is the IOException
                            // thrown while the file is open elsewhere.
                            System.IO.File.Delete(res);
                        }
                        catch (Exception)
                        {
                            // Counting restarts at 1 on every call and stops at the first free
                            // name. Example: with "a.xml" and "a1.xml" both present, "a1.xml" is
                            // tried first and "a2.xml" is returned.
                            int i = 1;
                            do
                            {
                                // The index is built from the FileName passed in, which may
                                // contain a subfolder. Its name part is used, so "sub\a.xml" gives
                                // "a1.xml" inside the resolved folder.
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                res = Path.Combine(folder, newFileName);
                                i++;
                            } while (System.IO.File.Exists(res));
                        }
                        break;
                    // AddIndex never deletes. The existing file is kept and a numbered sibling
                    // path is returned.
                    case FileExistsAction.AddIndex:
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                res = Path.Combine(folder, newFileName);
                                i++;
                            } while (System.IO.File.Exists(res));
                        }
                        break;
                }
            }
            return res;
        }
        /// <summary>
        /// Works under the local, not the roaming, application-data folder and uses Folder and
        /// FileName as given. No product names, no ConfigAppDomain keys and no name cleaning are
        /// involved.
        /// </summary>
        public static string GetFileNameInUserLocal(string Folder, string FileName, FileExistsAction fileExistsAction)
        {
            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            string folder = Path.Combine(folderAppData, Folder);
            if (!Directory.Exists(folder))
            {
                // The levels are joined with a literal backslash here, not Path.Combine. Folder
                // must therefore be relative, or the rebuilt path will differ from folder.
                string[] folders = Folder.Split('\\');
                string f = folderAppData;
                for (int i = 0; i < folders.Length; i++)
                {
                    f = f + "\\" + folders[i];
                    if (!Directory.Exists(f))
                        Directory.CreateDirectory(f);
                }
            }

            // Only Folder's own levels are created above, so a subfolder inside FileName is not
            // created by this method.
            string path = Path.Combine(folder, FileName);
            // Only Delete is acted on. AddIndex and DeleteOrAddIndex return the existing path
            // unchanged.
            if (System.IO.File.Exists(path))
            {
                if (fileExistsAction == FileExistsAction.Delete)
                    InputOutputUtilities.DeleteFile(path);
            }
            return path;
        }


        /// <summary>
        /// Folder is used as passed, usually an absolute path, with no ConfigAppDomain lookups and
        /// no name cleaning of FileName.
        /// </summary>
        public static string GetFileNameInFolder(string FileName, string Folder, FileExistsAction fileExistsAction)
        {
            string newFolder = Folder;
            // Subfolders of FileName are created only when Folder itself is missing. If Folder
            // exists but FileName's subfolder does not, nothing creates it.
            if (!Directory.Exists(newFolder))
            {
                // Directory.CreateDirectory creates every missing parent of Folder in one call.
                // The loop then adds FileName's own subfolders under it.
                Directory.CreateDirectory(newFolder);
                // A FileName with no directory part gives an empty string here. That adds a
                // trailing backslash to f, which still names Folder.
                string[] folders = Path.GetDirectoryName(FileName).Split('\\');
                string f = Folder;
                for (int i = 0; i < folders.Length; i++)
                {
                    f = f + "\\" + folders[i];
                    if (!Directory.Exists(f))
                        Directory.CreateDirectory(f);
                }
            }

            // FileName keeps its subfolder in this path, so "sub\a.xml" resolves to
            // Folder\sub\a.xml.
            string res = newFolder + "\\" + FileName;
            if (System.IO.File.Exists(res))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(res);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            System.IO.File.Delete(res);
                        }
                        catch (Exception)
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                // Unlike GetFileName, the numbered name stays in FileName's
                                // subfolder. Example: "sub\a.xml" gives Folder\sub\a1.xml.
                                res = Path.Combine(newFolder, Path.GetDirectoryName(FileName), newFileName);
                                i++;
                            } while (System.IO.File.Exists(res));
                        }
                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                res = Path.Combine(newFolder, Path.GetDirectoryName(FileName), newFileName);
                                i++;
                            } while (System.IO.File.Exists(res));
                        }
                        break;
                }
            }
            return res;
        }

        /// <summary>
        /// Returns only the product folder name, not a path, with the ApplicationData_ProductE1
        /// override applied.
        /// </summary>
        public static string GetToolNameFolderName()
        {
            string originalProductE1 = Properties.Resources.ApplicationData_ProductE1;
            return ConfigAppDomain.GetValue("ApplicationData_ProductE1", originalProductE1);
        }

        public static string GetFolderNameInFolder(string FolderName, string Folder, FileExistsAction fileExistsAction)
        {
            // fileExistsAction is not used; the method only makes sure the folder chain exists.
            string newFolder = Path.Combine(Folder, FolderName);
            if (!Directory.Exists(newFolder))
            {
                // Each backslash-separated level is created under Folder in turn. Example:
                // FolderName "a\b" creates Folder\a, then Folder\a\b.
                string[] folders = FolderName.Split('\\');
                string f = Folder;
                for (int i = 0; i < folders.Length; i++)
                {
                    f = f + "\\" + folders[i];
                    if (!Directory.Exists(f))
                        Directory.CreateDirectory(f);
                }
            }
            return newFolder;
        }

        /// <summary>
        /// Places the file directly in the product folder. The sub-product, StaticFolder and _HACK
        /// keys play no part, and FileName is not cleaned as it is in GetFileName.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, FileExistsAction fileExistsAction)
        {
            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string originalProductE1 = Properties.Resources.ApplicationData_ProductE1;
            string productE1 = ConfigAppDomain.GetValue("ApplicationData_ProductE1", originalProductE1);
            string folder = Path.Combine(folderAppData, productE1);
            if (!Directory.Exists(folder))
            {
                // The product name may itself contain backslashes, and each of its levels is
                // created under the roaming root.
                string[] folders = productE1.Split('\\');
                string f = folderAppData;
                for (int i = 0; i < folders.Length; i++)
                {
                    f = f + "\\" + folders[i];
                    if (!Directory.Exists(f))
                        Directory.CreateDirectory(f);
                }
            }

            // FileName may carry a subfolder here, but no level of it is created. A write into
            // that subfolder therefore needs it to exist already.
            string res = folder + "\\" + FileName;
            if (System.IO.File.Exists(res))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(res);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            System.IO.File.Delete(res);
                        }
                        catch (Exception)
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                // The numbered name uses only FileName's name part and is placed
                                // directly in the product folder.
                                res = Path.Combine(folder, newFileName);
                                i++;
                            } while (System.IO.File.Exists(res));
                        }
                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                res = Path.Combine(folder, newFileName);
                                i++;
                            } while (System.IO.File.Exists(res));
                        }
                        break;
                }
            }
            return res;
        }

        public static void SerializeXml(object oSerializationObject, string sFileName)
        {
            // The existing file is deleted first, so the serializer always writes a fresh file.
            string sFullPath = GetFileName(sFileName, true);
            MineTra.Utilities.SerializationUtils.Serializer.SerializeXml(oSerializationObject, sFullPath);
        }

        /// <summary>
        /// Builds the folder from the two names given and creates any missing level. It then writes
        /// through GetFullPath with Delete, so an old file at that path is replaced.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName, string productFolder, string subProductFolder)
        {
            string folderApp = Path.Combine(productFolder, subProductFolder);
            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string folder = Path.Combine(folderAppData, folderApp);
            if (!Directory.Exists(folder))
            {
                string[] folders = folderApp.Split('\\');
                string f = folderAppData;
                for (int i = 0; i < folders.Length; i++)
                {
                    f = f + "\\" + folders[i];
                    if (!Directory.Exists(f))
                        Directory.CreateDirectory(f);
                }
            }
            // Unlike GetFileName, these folder names skip ConfigAppDomain overrides and are used
            // exactly as passed in.
            string sFullPath = GetFullPath(folder, sFileName, FileExistsAction.Delete);
            MineTra.Utilities.SerializationUtils.Serializer.SerializeXml(oSerializationObject, sFullPath);
        }


        /// <summary>
        /// The name is resolved the same way SerializeXml and DeserializeXml resolve it, so this
        /// targets the file they use.
        /// </summary>
        public static void DeleteFile(string sFileName)
        {
            string fileName = GetFileName(sFileName, true);
            InputOutputUtilities.DeleteFile(fileName);
        }
        public static object DeserializeXml(Type oSerializationClass, string sFileName)
        {
            // Passing false means nothing is deleted. The call can still create the folder chain
            // as a side effect.
            string file = GetFileName(sFileName, false);
            // A missing file gives null instead of an exception, so callers must treat null as
            // nothing saved yet.
            if (System.IO.File.Exists(file))
                return MineTra.Utilities.SerializationUtils.Serializer.DeserializeXml(oSerializationClass, file, false, false);
            else
                return null;
        }

        /// <summary>
        /// Reads from productFolder\subProductFolder under the roaming folder without creating it.
        /// None keeps any existing file in place.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, string productFolder, string subProductFolder)
        {
            string folderApp = Path.Combine(productFolder, subProductFolder);
            string directory = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), folderApp);
            string file = GetFullPath(directory, sFileName, FileExistsAction.None);
            if (System.IO.File.Exists(file))
                return MineTra.Utilities.SerializationUtils.Serializer.DeserializeXml(oSerializationClass, file, false, false);
            else
                return null;
        }

        /// <summary>
        /// Returns the full path whether or not the file exists. Nothing is created or deleted.
        /// </summary>
        public static string GetFilePath(string sFileName, string productFolder, string subProductFolder)
        {
            string folderApp = Path.Combine(productFolder, subProductFolder);
            string directory = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), folderApp);
            return GetFullPath(directory, sFileName, FileExistsAction.None);

        }

        /// <summary>
        /// The shared final step for the explicit-folder overloads. It creates no folders and does
        /// not clean FileName. Numbered names drop any subfolder of FileName and go directly in
        /// folder.
        /// </summary>
        public static string GetFullPath(string folder, string FileName, FileExistsAction fileExistsAction)
        {
            string res = folder + "\\" + FileName;
            if (System.IO.File.Exists(res))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(res);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            System.IO.File.Delete(res);
                        }
                        catch (Exception)
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                res = Path.Combine(folder, newFileName);
                                i++;
                            } while (System.IO.File.Exists(res));
                        }
                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                res = Path.Combine(folder, newFileName);
                                i++;
                            } while (System.IO.File.Exists(res));
                        }
                        break;
                }
            }
            return res;
        }

        #endregion

        #region Public Static
        /// <summary>
        /// Returns true only when a probe file can be created, written and deleted. Any exception
        /// in those steps gives false.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder()
        {
            string folderAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string folderApp = Path.Combine(Properties.Resources.ApplicationData_ProductE1, Properties.Resources.ApplicationData_SubProductE1);
            string folder = Path.Combine(folderAppData, folderApp);
            // This probes the folder built from the resource names only, ignoring ConfigAppDomain
            // overrides. If that folder is missing it probes the application-data root instead.
            string res = folder + "\\test_Permissions.txt";
            if (Directory.Exists(folder))
            {
                try
                {
                    // FileMode.Create overwrites any existing probe file. A leftover file from an
                    // earlier failed run does not block the check.
                    using (FileStream fs = new FileStream(res, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(fs))
                        {
                            tw.WriteLine("some text");
                        }
                    }
                    System.IO.File.Delete(res);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                // With the resource-named folder missing, the probe falls back to the roaming root
                // itself.
                res = folderAppData + "\\test_Permissions.txt";
                try
                {
                    using (FileStream fs = new FileStream(res, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(fs))
                        {
                            tw.WriteLine("sometext");
                        }
                    }
                    System.IO.File.Delete(res);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool CheckWritePermissionsInApplicationDataFolder(string folder)
        {
            string res = folder + "\\test_Permissions.txt";
            try
            {
                // A missing folder is not probed at all, so it reports true.
                if (Directory.Exists(folder))
                {
                    using (FileStream fs = new FileStream(res, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(fs))
                        {
                            tw.WriteLine("some text");
                        }
                    }
                    System.IO.File.Delete(res);
                }

            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        #region T4B utile
        /// <summary>
        /// Both path resolution and reading sit inside the try, so with catchExceptions set any
        /// failure gives null. Otherwise the bare throw rethrows with the original stack trace.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, bool catchExceptions)
        {
            try
            {
                string file = GetFileName(sFileName, false);
                if (System.IO.File.Exists(file))
                    return MineTra.Utilities.SerializationUtils.Serializer.DeserializeXml(oSerializationClass, file, false, false);
                else
                    return null;
            }
            catch (Exception)
            {
                if (!catchExceptions)
                    throw;
                return null;
            }
        }

        /// <summary>
        /// fullPath is used as given, with no name resolution or folder creation. This is the only
        /// overload that passes useCanDeserializeToCheck through.
        /// </summary>
        public static object DeserializeXmlFromPath(Type oSerializationClass, string fullPath, bool useCanDeserializeToCheck = false)
        {
            if (System.IO.File.Exists(fullPath))
                return MineTra.Utilities.SerializationUtils.Serializer.DeserializeXml(oSerializationClass, fullPath, false, useCanDeserializeToCheck);
            else
                return null;
        }

        /// <summary>
        /// Resolves with None, so an existing file is kept, but GetFileName may still create the
        /// folder chain.
        /// </summary>
        public static string GetFilePath(string sFileName)
        {
            return GetFileName(sFileName, false);

        }
        /// <summary>
        /// Both names resolve into the same application-data folder. Copy-then-delete means both
        /// files remain if the delete fails after the copy. Every exception is swallowed, so the
        /// caller gets no signal either way.
        /// </summary>
        public static void RenameFile(string pathOld, string pathNew)
        {
            try
            {
                string existingFullFile = ApplicationData.GetFileName(pathOld, false);
                // Any existing file at the new name is overwritten by the copy, so it is kept when
                // the copy fails.
                string desiredFile = ApplicationData.GetFileName(pathNew, false);

                System.IO.File.Copy(existingFullFile, desiredFile, true);

                System.IO.File.Delete(existingFullFile);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// No name resolution: fullPath goes straight to the Serializer.
        /// </summary>
        public static void SerializeXmlWithPath(object oSerializationObject, string fullPath)
        {
            MineTra.Utilities.SerializationUtils.Serializer.SerializeXml(oSerializationObject, fullPath);
        }
        /// <summary>
        /// Writes to a temp file and stamps it with the old creation and write times before copying
        /// it over the original. Callers that compare file times then see the original values.
        /// </summary>
        public static void SerializeXmlWithPreservedDates(object oSerializationObject, string fullPath)
        {
            if (System.IO.File.Exists(fullPath))
            {
                string tempXmlName = null;
                DateTime lastWriteTime, creationTime;
                try
                {
                    tempXmlName = MineTra.Utilities.FileUtils.FileNameUtils.GetFileTempName(fullPath);

                    // Both times are read before serializing, because writing the temp file leaves
                    // the original untouched.
                    lastWriteTime = MineTra.Utilities.FileUtils.FileInfoUtils.GetLastWriteTime(fullPath);
                    creationTime = MineTra.Utilities.FileUtils.FileInfoUtils.GetCreationTime(fullPath);

                    MineTra.Utilities.SerializationUtils.Serializer.SerializeXml(oSerializationObject, tempXmlName);

                    MineTra.Utilities.FileUtils.FileInfoUtils.SetCreationTime(tempXmlName, creationTime);
                    MineTra.Utilities.FileUtils.FileInfoUtils.SetLastWriteTime(tempXmlName, lastWriteTime);

                    InputOutputUtilities.CopyFile(tempXmlName, fullPath);
                    InputOutputUtilities.DeleteFile(tempXmlName);
                }
                catch
                {
                    // Any failure above falls back to a direct write, so the content is saved but
                    // the old dates are not kept.
                    MineTra.Utilities.SerializationUtils.Serializer.SerializeXml(oSerializationObject, fullPath);
                }
            }
            else
            {
                MineTra.Utilities.SerializationUtils.Serializer.SerializeXml(oSerializationObject, fullPath);
            }
        }
        /// <summary>
        /// Only builds the path. There is no folder creation and no ConfigAppDomain lookup.
        /// </summary>
        public static string GetFolderPath(string productFolder, string subProductFolder)
        {
            string folderApp = Path.Combine(productFolder, subProductFolder);
            return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), folderApp);
        }
        /// <summary>
        /// Exceptions are swallowed, so a failed delete is not reported to the caller.
        /// </summary>
        public static void DeleteFileByFullPath(string fullPath)
        {
            try
            {
                System.IO.File.Delete(fullPath);
            }
            catch (Exception)
            {
            }
        }

        public static string CopyFile2IsolatedStorage(string sourceFullFileName, string destinationFileName)
        {
            // Deletes any file already at the destination. An empty string is returned on failure,
            // never null.
            string sFullPath = GetFileName(destinationFileName, true);
            try
            {
                // Copy does not overwrite here. GetFileName above was asked to delete any file
                // already at the destination.
                System.IO.File.Copy(sourceFullFileName, sFullPath);
                return sFullPath;
            }
            catch
            {
            }
            return string.Empty;
        }
        #endregion
        public static void SetLibraryPaths(UIControlledApplication application, string displayName, string libraryPath)
        {
            // Clears the plain, "T4B " and "T4R " entries for this name first, so the loop below
            // can no longer find a matching key.
            RemoveFromLibraryPath(application, displayName);
            // The dictionary is read again after RemoveFromLibraryPath has written its changes
            // back to the host.
            IDictionary<string, string> libPaths = application.ControlledApplication.GetLibraryPaths();
            // Library entries are stored under a "T4B "-prefixed display name.
            displayName = "T4B " + displayName;
            foreach (var item in libPaths)
            {
                if (item.Key.Equals(displayName))
                {
                    if (!item.Value.Equals(libraryPath))
                    {
                        // Removing while enumerating is allowed only because the method returns
                        // right after. Removing the KeyValuePair needs both key and value to
                        // match.
                        libPaths.Remove(item);
                        libPaths.Add(displayName, libraryPath);
                        application.ControlledApplication.SetLibraryPaths(libPaths);
                    }
                    return;
                }
            }

            // In effect this is the normal path: the prefixed entry is added and the whole
            // dictionary is handed back to the host.
            libPaths.Add(displayName, libraryPath);
            application.ControlledApplication.SetLibraryPaths(libPaths);
        }

        public static void RemoveLibraryPath(UIControlledApplication application, string displayName, string libraryPath)
        {
        }

        public static void RemoveFromLibraryPath(UIControlledApplication application, string displayName)
        {
            try
            {
                IDictionary<string, string> libPaths = application.ControlledApplication.GetLibraryPaths();
                // All three spellings of the key are removed, and the host is updated only if
                // something changed. Errors from the host are ignored.
                string prefixedKey = "T4B " + displayName;

                bool anyChange = false;
                if (libPaths.ContainsKey(displayName))
                {
                    libPaths.Remove(displayName);
                    anyChange = true;
                }

                if (libPaths.ContainsKey(prefixedKey))
                {
                    libPaths.Remove(prefixedKey);
                    anyChange = true;
                }

                prefixedKey = "T4R " + displayName;
                if (libPaths.ContainsKey(prefixedKey))
                {
                    libPaths.Remove(prefixedKey);
                    anyChange = true;
                }

                if (anyChange)
                    application.ControlledApplication.SetLibraryPaths(libPaths);
            }
            catch { }
        }
        #endregion
    }
}
