/*
 * Lets the user pick which parameters to show and in what order, which are totalled and which
 * group the rows. The constructor lists the chosen parameters first, checked, then the rest, and
 * the buttons act on the first selected row through Current. Total and grouping changes stay in
 * private working sets until Accept writes them back: the Total flag goes into each parameter's
 * KeyValueList, and the selection and grouping go into the two public properties, with
 * DialogResult OK. Cancel leaves the parameters and the caller's grouping list as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;

namespace MineTra.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// The parameter choice: a checked list of the parameters grouped by parameter group, in
    /// column order (up, down, reset to the default order), with the grouping order and the
    /// "Total" flag of numeric parameters.
    /// </summary>
    public class FormSelectParameters : Form
    {
        /// <summary>
        /// Column 0 holds the name, column 1 the total flag and column 2 the 1-based grouping
        /// level; each item's Tag is its ParameterInfo, which Move, the toggles and Accept read
        /// back.
        /// </summary>
        public ListView listViewFields = new ListView { Name = "listViewFields", View = System.Windows.Forms.View.Details, CheckBoxes = true, FullRowSelect = true, HideSelection = false, Dock = DockStyle.Fill };
        /// <summary>
        /// Gives the default order used by ResetOrder and the set of parameters whose Total flag
        /// Accept rewrites.
        /// </summary>
        private readonly List<ParameterInfo> _allParameters;
        /// <summary>
        /// A copy of the caller's grouping list, so edits stay local until Accept; a parameter's
        /// position plus one is the grouping level shown.
        /// </summary>
        private readonly List<ParameterInfo> _grouping;
        /// <summary>
        /// Parameters flagged for totalling, seeded from each parameter's stored Total flag.
        /// </summary>
        private readonly HashSet<ParameterInfo> _totals;

        public List<ParameterInfo> SelectedParameters { get; private set; }
        public List<ParameterInfo> GroupingParameters { get; private set; }

        public FormSelectParameters(List<ParameterInfo> allParameters, List<ParameterInfo> selected, List<ParameterInfo> grouping)
        {
            _allParameters = allParameters;
            _grouping = grouping.ToList();
            _totals = new HashSet<ParameterInfo>(allParameters.Where(x => x.KeyValueList.GetItemValueAsBoolean("Total")));
            Name = nameof(FormSelectParameters);
            Text = Localization.GetString("labelSelectParameters", "Parameters");
            Width = 560;
            Height = 600;
            listViewFields.Columns.Add(Localization.GetString("labelParameter", "Parameter"), 300);
            listViewFields.Columns.Add("Total", 60);
            listViewFields.Columns.Add(Localization.GetString("labelGrouping", "Grouping"), 70);
            // Checked parameters come first in the caller's order, then the unchecked ones in the
            // order of allParameters; Except also drops repeats among the unchecked ones.
            foreach (var parameter in selected.Concat(allParameters.Except(selected)))
            {
                listViewFields.Items.Add(CreateItem(parameter, selected.Contains(parameter)));
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 130 };
            AddButton(buttons, "buttonUp", "Up", (s, e) => Move(-1));
            AddButton(buttons, "buttonDown", "Down", (s, e) => Move(1));
            AddButton(buttons, "buttonTotal", "Total", (s, e) => ToggleTotal());
            AddButton(buttons, "buttonGrouping", "Grouping", (s, e) => ToggleGrouping());
            AddButton(buttons, "buttonDefaultOrder", "Default order", (s, e) => ResetOrder());
            AcceptButton = AddButton(buttons, "buttonOK", "OK", (s, e) => Accept());
            CancelButton = AddButton(buttons, "buttonCancel", "Cancel", (s, e) => DialogResult = DialogResult.Cancel);
            Controls.Add(listViewFields);
            Controls.Add(buttons);
        }

        private static Button AddButton(Control panel, string name, string text, EventHandler click)
        {
            var button = new Button { Name = name, Text = Localization.GetString(name, text), Width = 120 };
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        private ListViewItem CreateItem(ParameterInfo parameter, bool check)
        {
            var groupName = ListViewFieldsTranslation.TranslateGroupField(parameter.GroupName ?? "Other");
            // Groups are looked up by name and created on first use, so parameters of one group
            // share a header; a null group name falls under the translated Other.
            var group = listViewFields.Groups[groupName] ?? listViewFields.Groups.Add(groupName, groupName);
            var item = new ListViewItem(new[] { parameter.Name, "", "" }, group) { Tag = parameter, Checked = check };
            item.SubItems[1].Text = _totals.Contains(parameter) ? "Yes" : "";
            // With grouping [Level, Mark], the Mark row shows 2 and the Level row shows 1.
            item.SubItems[2].Text = _grouping.Contains(parameter) ? (_grouping.IndexOf(parameter) + 1).ToString() : "";
            return item;
        }

        private void Refill(IEnumerable<ListViewItem> items)
        {
            // Rebuilds every row through CreateItem so the total and grouping columns are
            // recomputed, keeping the given order and checks.
            var list = items.Select(x => CreateItem((ParameterInfo)x.Tag, x.Checked)).ToList();
            listViewFields.Items.Clear();
            listViewFields.Items.AddRange(list.ToArray());
        }

        private ListViewItem Current => listViewFields.SelectedItems.Count > 0 ? listViewFields.SelectedItems[0] : null;

        private void Move(int step)
        {
            var item = Current;
            // No selection, or a step past either end, leaves the list as it is; Up on the first
            // row gives index -1.
            var index = item == null ? -1 : item.Index + step;
            if (index < 0 || index >= listViewFields.Items.Count)
            {
                return;
            }
            // Because the item is removed first, inserting it at the old index plus step moves it
            // by exactly one place; reselecting keeps it Current for the next click.
            listViewFields.Items.Remove(item);
            listViewFields.Items.Insert(index, item);
            item.Selected = true;
        }

        /// <summary>
        /// Flags a numeric parameter to be totalled, or clears the flag.
        /// </summary>
        private void ToggleTotal()
        {
            var parameter = Current?.Tag as ParameterInfo;
            // Only Double and Integer parameters can be totalled; any other row is ignored.
            if (parameter == null || (parameter.StorageType != StorageType.Double && parameter.StorageType != StorageType.Integer))
            {
                return;
            }
            // Remove returns false when the flag was not set, so this pair toggles it.
            if (!_totals.Remove(parameter))
            {
                _totals.Add(parameter);
            }
            // Only this row changes, so its cell is updated in place instead of refilling the
            // list.
            Current.SubItems[1].Text = _totals.Contains(parameter) ? "Yes" : "";
        }

        /// <summary>
        /// Adds the parameter as the last grouping level, or removes it from the grouping.
        /// </summary>
        private void ToggleGrouping()
        {
            var parameter = Current?.Tag as ParameterInfo;
            if (parameter == null)
            {
                return;
            }
            // Removing a level shifts the later ones up, so every row is refilled: [A, B, C]
            // without A shows B as 1 and C as 2.
            if (!_grouping.Remove(parameter))
            {
                _grouping.Add(parameter);
            }
            Refill(listViewFields.Items.Cast<ListViewItem>());
        }

        /// <summary>
        /// Puts the parameters back in their default (alphabetical) order, keeping the checks.
        /// </summary>
        private void ResetOrder()
        {
            // Records each row with its current index, its position in allParameters and its
            // check, sorts with the default-index sorter, then restores each check before
            // refilling.
            var order = listViewFields.Items.Cast<ListViewItem>()
                .Select(x => new ListViewFieldsOrderListClass(x, x.Index, _allParameters.IndexOf((ParameterInfo)x.Tag), x.Checked)).ToList();
            order.Sort(new ListViewItemSorterForDefaultIndexes());
            Refill(order.Select(x => { x.clone.Checked = x.check; return x.clone; }));
        }

        private void Accept()
        {
            foreach (var parameter in _allParameters)
            {
                // Every parameter, checked or not, gets Total written as the text True or False.
                parameter.KeyValueList.SetItemValue("Total", _totals.Contains(parameter).ToString());
            }
            // Checked rows are taken in display order, so the Up and Down moves become the column
            // order.
            SelectedParameters = listViewFields.CheckedItems.Cast<ListViewItem>().OrderBy(x => x.Index).Select(x => (ParameterInfo)x.Tag).ToList();
            GroupingParameters = _grouping;
            DialogResult = DialogResult.OK;
        }
    }
}
