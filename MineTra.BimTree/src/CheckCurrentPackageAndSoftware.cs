/*
 * Reports whether product and component information can be loaded. Reading the ids triggers the
 * static constructors of CurrentPackage and CurrentComponent. Any failure shows a reinstall
 * message and the exception details, then returns false.
 */
using System;
using System.Windows.Forms;
using MineTra.LoggingUtility.ExceptionHandlingForms;

namespace MineTra.BimTree;

internal class CheckCurrentPackageAndSoftware
{
    public static bool Check()
    {
        try
        {
            var dummyString1 = CurrentPackage.Package.Definition.Id;
            var dummyString2 = CurrentPackage.InstalledPackage.Id;
            var dummyString3 = CurrentComponent.Component.Definition.Id;
            var dummyString4 = CurrentComponent.InstalledComponent.Id;
            return true;
        }
        catch (Exception e)
        {
            MessageBox.Show("Unable to load product information." + Environment.NewLine + "Please try to reinstall this product.");
            ExceptionHandler.Show(e);
            return false;
        }
    }
}
