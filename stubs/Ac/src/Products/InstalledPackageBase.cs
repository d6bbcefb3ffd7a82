// Stand-in for the maker's product framework (namespace Ac.Products: product definition and installation): called members only.
using System;
using System.Collections.Generic;

namespace Ac.Products
{
    /// <summary>
    /// An installed copy of a package: where it is and which components it holds.
    /// </summary>
    public class InstalledPackageBase
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string ProgramLocation { get; set; }
        public InstalledComponentCollection InstalledComponents { get; } = new InstalledComponentCollection();
    }

    /// <summary>
    /// An installed component.
    /// </summary>
    public class InstalledComponent
    {
        public string Id { get; set; }
        public string ProgramLocation { get; set; }
        public string LibraryLocation { get; set; }
    }

    /// <summary>
    /// The installed components of a package.
    /// </summary>
    public class InstalledComponentCollection : List<InstalledComponent>
    {
        /// <summary>
        /// The installed component with the id (case-insensitive), or null.
        /// </summary>
        public InstalledComponent GetInstalledComponent(string id)
        {
            return Find(x => string.Equals(x.Id, id, StringComparison.OrdinalIgnoreCase));
        }
    }
}
