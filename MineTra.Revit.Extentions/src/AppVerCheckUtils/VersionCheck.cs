using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Ac.Products;

namespace MineTra.Revit.Extentions.AppVerCheckUtils
{
    /// <summary>
    /// Compares the running build with the latest one named by the vendor's version document. The
    /// document's address is the package parameter "VersionDocumentUrl" of the product definition;
    /// a relative address is taken from the definition file's folder.
    /// </summary>
    /// <example>
    /// &lt;Versions&gt;&lt;Product AppShortName="BimTree" PackageId="..." LatestVersion="1.1.0" DownloadUrl="http://..." /&gt;&lt;/Versions&gt;
    /// </example>
    public static class VersionCheck
    {
        public const string VersionDocumentParameter = "VersionDocumentUrl";
        private const int TimeoutMilliseconds = 5000;

        /// <summary>
        /// True when the document's latest version of the product is newer than
        /// versionMajor.versionMinor.versionBuild. The product's download address is written to
        /// updateUrl whenever the document lists it. No document, no entry or any failure gives
        /// false and leaves updateUrl unchanged.
        /// </summary>
        public static bool IsUpdateRequiredForCurrentBuild(string appShortName, ref string updateUrl, string packageId, int versionMinor, int versionMajor, int versionBuild)
        {
            try
            {
                var product = FindProduct(ReadVersionDocument(), appShortName, packageId);
                if (product == null)
                    return false;

                var downloadUrl = (string)product.Attribute("DownloadUrl");
                if (!string.IsNullOrWhiteSpace(downloadUrl))
                    updateUrl = downloadUrl;

                var latest = ParseVersion((string)product.Attribute("LatestVersion"));
                return latest != null && latest > new Version(versionMajor, versionMinor, versionBuild);
            }
            catch
            {
                return false;
            }
        }

        private static XDocument ReadVersionDocument()
        {
            var package = Package.Load();
            var address = package?.Parameters.GetValue(VersionDocumentParameter);
            if (string.IsNullOrWhiteSpace(address))
                return null;

            var folder = Path.GetDirectoryName(package.DefinitionFile) ?? "";
            var uri = new Uri(new Uri(Path.GetFullPath(folder) + Path.DirectorySeparatorChar), address);
            var request = WebRequest.Create(uri);
            request.Timeout = TimeoutMilliseconds;
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                return XDocument.Load(stream);
            }
        }

        /// <summary>
        /// The entry with the app's short name; an entry with the package id when none has it.
        /// </summary>
        private static XElement FindProduct(XDocument document, string appShortName, string packageId)
        {
            var products = document?.Root?.Elements("Product").ToList();
            if (products == null)
                return null;
            return products.FirstOrDefault(p => !string.IsNullOrWhiteSpace(appShortName)
                       && string.Equals((string)p.Attribute("AppShortName"), appShortName, StringComparison.OrdinalIgnoreCase))
                   ?? products.FirstOrDefault(p => !string.IsNullOrWhiteSpace(packageId)
                       && string.Equals((string)p.Attribute("PackageId"), packageId, StringComparison.OrdinalIgnoreCase));
        }

        private static Version ParseVersion(string text)
        {
            if (!Version.TryParse(text ?? "", out var version))
                return null;
            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0));
        }
    }
}
