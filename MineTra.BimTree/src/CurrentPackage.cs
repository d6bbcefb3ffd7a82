/*
 * Loads the product package on first use of the type and finds its installed copy from the
 * executing assembly's location. If either is missing, the static constructor throws, naming
 * CurrentComponentId.Id.
 */
using System;
using System.Reflection;
using Ac.Products;
using InstalledPackage = Ac.Products.InstalledPackageBase;

namespace MineTra.BimTree;

internal class CurrentPackage
{
    public static Package Package;
    public static InstalledPackage InstalledPackage;

    static CurrentPackage()
    {
        Package = Package.Load();

        if (Package == null)
        {
            throw new Exception("Failed to load product information for software '" + CurrentComponentId.Id + "')");
        }

        InstalledPackage = InstalledPackageAnalizer.GetInstalledPackage(Package, Assembly.GetExecutingAssembly().Location);

        if (InstalledPackage == null)
        {
            throw new Exception("Failed to load installed product information for software '" + CurrentComponentId.Id + "')");
        }
    }
}
