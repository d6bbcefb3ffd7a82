/*
 * Hosts an element browser under a toolbar whose buttons open its parameter choice and, when a
 * configuration controller is set, list, activate and save named configurations. The controller
 * must be assigned before SetBrowser, which adds the browser, decides whether the configuration
 * controls show, fills the box and applies the active configuration. Picking a name in the box
 * activates it on the browser, except while FillConfigurations rewrites the items, and saving asks
 * for a name and then refills the box.
 */
using System.Drawing;
using System.Windows.Forms;
using Ac.Mui;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands;

namespace MineTra.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// The window of an ElementBrowserModify2: a toolbar with the parameter choice and, with a
    /// FormMultiConfigurationController, the named configurations (choose one, save the current
    /// choice under a name).
    /// </summary>
    public class MODIFY2_TEST : Form
    {
        private readonly ToolStripComboBox _configurations = new ToolStripComboBox { Name = "comboConfigurations", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly ToolStripButton _saveConfiguration;
        /// <summary>
        /// True while FillConfigurations rewrites the box, so the selection changes it makes do not
        /// activate a configuration.
        /// </summary>
        private bool _filling;

        public MultiConfigurationController2 FormMultiConfigurationController { get; set; }
        public ElementBrowserModify2 ElementBrowser { get; private set; }
        public ToolStrip ToolStrip = new ToolStrip { Name = "toolStrip" };

        public MODIFY2_TEST()
        {
            Name = nameof(MODIFY2_TEST);
            Size = new Size(1100, 650);
            // ElementBrowser is set by SetBrowser, which has to run before this button is used.
            ToolStrip.Items.Add(new ToolStripButton(Localization.GetString("buttonParameters", "Parameters..."), null, (s, e) => ElementBrowser.ChooseParameters()) { Name = "buttonParameters" });
            _saveConfiguration = new ToolStripButton(Localization.GetString("buttonSaveConfiguration", "Save configuration..."), null, (s, e) => SaveConfiguration()) { Name = "buttonSaveConfiguration" };
            ToolStrip.Items.Add(_configurations);
            ToolStrip.Items.Add(_saveConfiguration);
            _configurations.SelectedIndexChanged += (s, e) =>
            {
                if (!_filling)
                {
                    FormMultiConfigurationController.ActivateConfiguration((string)_configurations.SelectedItem, ElementBrowser);
                }
            };
            Controls.Add(ToolStrip);
        }

        /// <summary>
        /// Shows the browser (after its Init), binds the configuration and sort controllers and
        /// applies the active configuration, so that the box names the choice shown.
        /// </summary>
        public void SetBrowser(ElementBrowserModify2 browser)
        {
            ElementBrowser = browser;
            Controls.Add(browser);
            browser.BringToFront();
            // Both controls are hidden when no controller is set, and FillConfigurations then
            // returns at once.
            _configurations.Visible = _saveConfiguration.Visible = FormMultiConfigurationController != null;
            FormMultiConfigurationController?.SortFilterController?.Attach(browser.bidBrowser.dataGridView);
            FillConfigurations();
            // The fill suppressed the change event, so the active configuration is applied here
            // explicitly; nothing is applied when the box is left with no selection.
            if (_configurations.SelectedItem != null)
            {
                FormMultiConfigurationController.ActivateConfiguration((string)_configurations.SelectedItem, browser);
            }
        }

        private void FillConfigurations()
        {
            if (FormMultiConfigurationController == null)
            {
                return;
            }
            _filling = true;
            _configurations.Items.Clear();
            _configurations.Items.AddRange(FormMultiConfigurationController.GetConfigurationNames().ToArray());
            _configurations.SelectedItem = FormMultiConfigurationController.GetActiveConfigurationName();
            _filling = false;
        }

        /// <summary>
        /// Asks a name (the active one by default) and saves the browser's choice under it.
        /// </summary>
        private void SaveConfiguration()
        {
            using (var form = new Form { Name = "FormConfigurationName", Text = Localization.GetString("labelConfigurationName", "Configuration name"), Size = new Size(360, 110), FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var name = new TextBox { Name = "textBoxName", Text = FormMultiConfigurationController.GetActiveConfigurationName(), Dock = DockStyle.Top };
                // When the dialog does not return true, or the name is blank, nothing is saved and
                // the refill is skipped; otherwise the name is trimmed, so " Floors " is saved as
                // "Floors".
                if (!PickDialog.ShowWithOk(form, name, this) || string.IsNullOrWhiteSpace(name.Text))
                {
                    return;
                }
                FormMultiConfigurationController.SaveConfiguration(name.Text.Trim(), ElementBrowser);
            }
            // Refilling lists a newly saved name and reselects the active one.
            FillConfigurations();
        }
    }
}
