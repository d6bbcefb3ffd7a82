/*
 * Resolves this software's component from the loaded package. The static constructor looks up the
 * component definition and the installed component by CurrentComponentId.Id and throws at the
 * first missing piece. It then sets ProgramDataFolder to the Data subfolder of the program
 * location. Because this runs on first use of the type, a failure surfaces as a type
 * initialization error on every later access. SetBitmapForMainButton picks the ribbon button image
 * using that component's parameters.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Ac.Products;
using MineTra.Revit.MenuBuilder;
using MineTra.BimTree.Properties;
using MineTra.Utilities;
using Image = System.Drawing.Image;

namespace MineTra.BimTree;

internal class CurrentComponent
{
    public static Component Component;
    public static InstalledComponent InstalledComponent;
    public static string ProgramDataFolder;

    static CurrentComponent()
    {
        if (CurrentPackage.Package == null)
        {
            throw new Exception("Failed to load product information for software '" + CurrentComponentId.Id + "')");
        }

        Component = CurrentPackage.Package.Components.GetComponent(CurrentComponentId.Id);

        if (Component == null)
        {
            throw new Exception("Software '" + CurrentComponentId.Id + "' not found in product '" + CurrentPackage.Package.Definition.Id + "')");
        }

        if (CurrentPackage.InstalledPackage == null)
        {
            throw new Exception("Failed to load installed product information for software '" + CurrentComponentId.Id + "')");
        }

        InstalledComponent = CurrentPackage.InstalledPackage.InstalledComponents.GetInstalledComponent(CurrentComponentId.Id);

        if (InstalledComponent == null)
        {
            throw new Exception("Installed Software '" + CurrentComponentId.Id + "' not found in product '" + CurrentPackage.InstalledPackage.Id + "')");
        }

        ProgramDataFolder = Path.Combine(InstalledComponent.ProgramLocation, "Data");
    }

    /// <summary>
    /// Sets the image for the supplied button.
    /// </summary>
    /// <param name="mainButton">The push button.</param>
    /// <param name="update">true to set update image.</param>
    internal static void SetBitmapForMainButton(DropDownButton mainButton, bool update)
    {
        // The resource image is set first and kept whenever the configured file is unnamed,
        // missing or unreadable.
        mainButton.LargeImage = Properties.Resources.BID;

        try
        {
            var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // ImageFileName is resolved relative to the folder of the executing assembly.
            var imageFileName = Component.Parameters.GetValue("ImageFileName");

            if (imageFileName != null)
            {
                var fullImageFileName = Path.Combine(assemblyPath, imageFileName);

                if (File.Exists(fullImageFileName))
                {
                    Bitmap image = new(fullImageFileName);
                    mainButton.LargeImage = image;
                }
            }
        }
        catch
        {
            // ignored
        }

        // The update badge is drawn onto whichever image was chosen above; any failure leaves that
        // image as it is.
        if (update)
        {
            try
            {
                Image image = mainButton.LargeImage;
                ImageUtils.AddUpdateImage(ref image, Properties.Resources.RecommendedUpdate32);
                mainButton.LargeImage = new Bitmap(image);
                update = false;
            }
            catch
            {
                // ignored
            }
        }
    }
}
