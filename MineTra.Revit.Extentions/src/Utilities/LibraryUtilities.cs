using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using MineTra.Utilities.AppDomainUtils;

namespace MineTra.Revit.Extentions.Utilities
{
    /// <summary>
    /// Where the family library is: the installed Library folder (or the one set for the
    /// application domain), and in it the Metric or Imperial subfolder of the document's units.
    /// </summary>
    public static class LibraryUtilities
    {
        private const string MetricFolderName = "Metric";
        private const string ImperialFolderName = "Imperial";

        /// <summary>
        /// A library folder set for the application domain wins when it exists; otherwise the
        /// installed one is returned as given (null stays null).
        /// </summary>
        public static string GetInstalledLibraryLocation(string installedLibraryLocation)
        {
            string domainPath = ConfigAppDomain.GetComponentLibaryPathDomain();
            if (!string.IsNullOrWhiteSpace(domainPath) && Directory.Exists(domainPath))
            {
                return domainPath;
            }
            return installedLibraryLocation;
        }

        /// <summary>
        /// The unit subfolder of libraryLocation when it exists, else libraryLocation itself. A
        /// null or blank location is returned unchanged.
        /// </summary>
        public static string GetLibraryLocation(DisplayUnit unitSystem, string libraryLocation)
        {
            if (string.IsNullOrWhiteSpace(libraryLocation))
            {
                return libraryLocation;
            }
            string unitFolder = Path.Combine(libraryLocation, unitSystem == DisplayUnit.IMPERIAL ? ImperialFolderName : MetricFolderName);
            return Directory.Exists(unitFolder) ? unitFolder : libraryLocation;
        }

        /// <summary>
        /// The paths of the family files (*.rfa) in the library folder and its subfolders; none
        /// when the folder is missing.
        /// </summary>
        public static IEnumerable<string> GetFamilyFiles(string libraryLocation)
        {
            return Directory.Exists(libraryLocation)
                ? Directory.EnumerateFiles(libraryLocation, "*.rfa", SearchOption.AllDirectories)
                : Enumerable.Empty<string>();
        }
    }
}
