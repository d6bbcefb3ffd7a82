/*
 * Builds and shows a fixed-size About dialog from an installed package, a product package, a
 * component id and free about text. The constructor reads the name, version, component display
 * name and install folder, preferring the package over the installed package. Missing values
 * become empty text instead of failing. ShowAboutInfo creates the form, shows it modally and
 * disposes it.
 */
using System.Drawing;
using System.Windows.Forms;
using Ac.Products;

namespace MineTra.CommonControls.About
{
    /// <summary>
    /// The About dialog: product name and version, the component and its id, the installation
    /// folder and the about text.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout(InstalledPackageBase installedPackage, Package package, string componentId, string aboutText)
        {
            // The name comes from package first, then installedPackage, then "", so the title and
            // the first label always have a string.
            string productName = package?.Name ?? installedPackage?.Name ?? "";
            string version = package?.Version ?? installedPackage?.Version ?? "";
            // This is null when package is null or no component matches componentId. The component
            // label below handles that case.
            string componentName = package?.Components.GetComponent(componentId)?.DisplayName;

            Text = "About " + productName;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(440, 300);

            var labelProduct = new Label { Text = productName, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold), Location = new Point(12, 12), Size = new Size(416, 24) };
            var labelVersion = new Label { Text = "Version " + version, Location = new Point(12, 40), Size = new Size(416, 18) };
            // With no display name the label reads "Component <id>". Otherwise it reads "Name
            // (id)".
            var labelComponent = new Label
            {
                Text = string.IsNullOrEmpty(componentName) ? "Component " + componentId : componentName + " (" + componentId + ")",
                Location = new Point(12, 60),
                Size = new Size(416, 18)
            };
            // AutoEllipsis cuts a long install path to the label's 416-pixel width with "...".
            var labelLocation = new Label { Text = installedPackage?.ProgramLocation ?? "", Location = new Point(12, 80), Size = new Size(416, 18), AutoEllipsis = true };
            var textAbout = new TextBox
            {
                Text = aboutText ?? "",
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Location = new Point(12, 104),
                Size = new Size(416, 150)
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(353, 266), Size = new Size(75, 24) };
            Controls.AddRange(new Control[] { labelProduct, labelVersion, labelComponent, labelLocation, textAbout, ok });
            // OK is both the accept and the cancel button, so Enter and Esc both close the dialog
            // with DialogResult.OK.
            AcceptButton = ok;
            CancelButton = ok;
        }

        /// <summary>
        /// Shows the dialog modally.
        /// </summary>
        public static void ShowAboutInfo(InstalledPackageBase installedPackage, Package package, string componentId, string aboutText)
        {
            // The using block disposes the form and its controls after the modal dialog returns.
            using (var form = new FormAbout(installedPackage, package, componentId, aboutText))
            {
                form.ShowDialog();
            }
        }
    }
}
