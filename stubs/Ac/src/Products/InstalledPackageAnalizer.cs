// Stand-in for the maker's product framework (namespace Ac.Products: product definition and installation): called members only.
using System.IO;

namespace Ac.Products
{
    /// <summary>
    /// Derives the installation of a package from the folder of one of its assemblies.
    /// </summary>
    public static class InstalledPackageAnalizer
    {
        /// <summary>
        /// Library folder name inside the program folder.
        /// </summary>
        public const string LibraryFolderName = "Library";

        /// <summary>
        /// The installation in the folder of assemblyLocation, holding every component of the
        /// package; null when the package is null or the folder does not exist.
        /// </summary>
        public static InstalledPackageBase GetInstalledPackage(Package package, string assemblyLocation)
        {
            if (package == null || string.IsNullOrEmpty(assemblyLocation))
                return null;
            string folder = Path.GetDirectoryName(Path.GetFullPath(assemblyLocation));
            if (folder == null || !Directory.Exists(folder))
                return null;

            var installed = new InstalledPackageBase
            {
                Id = package.Definition.Id,
                Name = package.Name,
                Version = package.Version,
                ProgramLocation = folder
            };
            foreach (var component in package.Components)
            {
                installed.InstalledComponents.Add(new InstalledComponent
                {
                    Id = component.Definition.Id,
                    ProgramLocation = folder,
                    LibraryLocation = Path.Combine(folder, LibraryFolderName)
                });
            }
            return installed;
        }
    }
}
