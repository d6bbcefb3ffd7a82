// Stand-in for the maker's product framework (namespace Ac.Products: product definition and installation): called members only.
using System;
using System.IO;
using System.Xml.Linq;

namespace Ac.Products
{
    /// <summary>
    /// The product definition: package id, name, version, parameters and components, read from
    /// the definition file shipped beside the add-in (see FileName).
    /// </summary>
    public class Package
    {
        /// <summary>
        /// Name of the product definition file in the add-in folder.
        /// </summary>
        public const string FileName = "ProductDefinition.xml";

        public PackageDefinition Definition { get; } = new PackageDefinition();
        public string Name { get; set; }
        public string Version { get; set; }
        public int VersionMinor { get; set; }
        public int VersionBuild { get; set; }
        public PackageParameterCollection Parameters { get; } = new PackageParameterCollection();
        public ComponentCollection Components { get; } = new ComponentCollection();
        /// <summary>
        /// Full path of the file the package was read from.
        /// </summary>
        public string DefinitionFile { get; set; }

        /// <summary>
        /// Reads the definition file in the folder of this assembly; null when it is missing.
        /// </summary>
        public static Package Load()
        {
            string folder = Path.GetDirectoryName(typeof(Package).Assembly.Location);
            return Load(Path.Combine(folder ?? "", FileName));
        }

        /// <summary>
        /// Reads the given definition file; null when it is missing. A malformed file throws.
        /// </summary>
        public static Package Load(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;

            var root = XDocument.Load(fileName).Root;
            if (root == null || root.Name.LocalName != "Package")
                throw new FormatException("'" + fileName + "' is not a product definition file.");

            var package = new Package
            {
                Name = (string)root.Attribute("Name"),
                Version = (string)root.Attribute("Version") ?? "0.0.0",
                DefinitionFile = Path.GetFullPath(fileName)
            };
            package.Definition.Id = (string)root.Attribute("Id");
            if (string.IsNullOrWhiteSpace(package.Definition.Id))
                throw new FormatException("The product definition '" + fileName + "' has no package Id.");

            var version = System.Version.Parse(package.Version.Split('.').Length == 1 ? package.Version + ".0" : package.Version);
            package.Definition.VersionMajor = version.Major;
            package.VersionMinor = version.Minor;
            package.VersionBuild = Math.Max(version.Build, 0);

            package.Parameters.Read(root.Element("Parameters"));
            var components = root.Element("Components");
            if (components != null)
            {
                foreach (var element in components.Elements("Component"))
                {
                    var component = new Component { DisplayName = (string)element.Attribute("DisplayName") };
                    component.Definition.Id = (string)element.Attribute("Id");
                    component.Parameters.Read(element.Element("Parameters"));
                    package.Components.Add(component);
                }
            }
            return package;
        }
    }

    /// <summary>
    /// Identity of a package.
    /// </summary>
    public class PackageDefinition
    {
        public string Id { get; set; }
        public int VersionMajor { get; set; }
    }
}
