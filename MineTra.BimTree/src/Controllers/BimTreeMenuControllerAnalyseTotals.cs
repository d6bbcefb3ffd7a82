/*
 * Adds a create/update schedule entry to the quantity-analysis grid's context menu and builds a
 * schedule with totals for the active saved configuration. The first selected grid row decides
 * which element represents the selection. Its identifying column values build a DataView filter
 * over the full element table, and the first matching row's element replaces the default, which is
 * the first browser element. Columns whose selected parameter is flagged Total become the totals
 * list handed to the schedule manager. Whether to create or update depends on whether a schedule
 * already carries the active configuration UID.
 */
using Ac;
using Ac.Mui;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions;
using MineTra.Revit.Extentions.BID;
using MineTra.Revit.Extentions.BID.AnalyzeQuantities;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Interfaces;
using MineTra.Revit.Extentions.Migrate2013.Schedules;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Utilities.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MineTra.BimTree.Controllers
{
    /// <summary>
    /// Implements IModifyElementsController2.InitController explicitly, so setup runs only through
    /// the interface. It must run before the menu opens, since it creates the item and stores the
    /// browser.
    /// </summary>
    public class BimTreeMenuControllerAnalyseTotals : AnalyseParametersController, IModifyElementsController2
    {
        private ToolStripMenuItem menuItemCreateSchedule;
        private ContextMenuStrip GridContextMenu;
        private ElementBrowserModify2 _elementBrowser;

        void IModifyElementsController2.InitController(ref ElementBrowserModify2 elementBrowser)
        {
            _elementBrowser = elementBrowser;
            GridContextMenu = elementBrowser.bidBrowser.GridContextMenu;
            GridContextMenu.Opening += Grid_Opening;

            base.InitController(ref elementBrowser);

            InitalizeMenu();
        }

        /// <summary>
        /// The item shows whenever any grid cell is selected; an exception leaves the previous
        /// visibility in place.
        /// </summary>
        private void Grid_Opening(object sender, EventArgs e)
        {
            try
            {
                if (_elementBrowser.BidBrowser.DataGridView.SelectedCells.Count > 0)
                {
                    menuItemCreateSchedule.Visible = true;
                }
                else
                {
                    menuItemCreateSchedule.Visible = false;
                }
            }
            catch { }
        }

        private void InitalizeMenu()
        {
            menuItemCreateSchedule = new ToolStripMenuItem();
            menuItemCreateSchedule.Name = "menuItemCreateSchedule";
            menuItemCreateSchedule.Size = new Size(203, 22);
            menuItemCreateSchedule.Text = Localization.GetString("menuItemCreateUpdateSchedule");
            menuItemCreateSchedule.Click += menuItemCreateSchedule_Click;
            GridContextMenu.Items.Insert(0, menuItemCreateSchedule);
        }

        /// <summary>
        /// Calls the task directly, without the TaskExecutor wrapping used by the element browser
        /// controller.
        /// </summary>
        public void menuItemCreateSchedule_Click(object sender, EventArgs e)
        {
            menuItemCreateSchedule_ClickTask(sender, e);
        }

        /// <summary>
        /// Follows the same create-or-update flow as the element browser's schedule command, but
        /// passes totals and opens no transaction of its own. The host form is expected to be
        /// FormAnalyseQuantities1.
        /// </summary>
        public void menuItemCreateSchedule_ClickTask(object sender, EventArgs e)
        {
            Document doc = _elementBrowser.uiApp.ActiveUIDocument.Document;
            // The default representative element is the first entry of the browser's element list,
            // and First throws when that list is empty. GetElementsAndPars may swap it for the
            // element matching the selected row.
            List<Element> selectedElements = new List<Element>() { _elementBrowser._allElements.First().Element };

            ElementId catId = ScheduleUtils.GetCategoryIdForSchedule(_elementBrowser.SelectedCategories);

            List<ElementId> paramIds = ParameterInfo.GetFieldsParametrIds(_elementBrowser.bidBrowser.GroupFields, _elementBrowser.groupingParameters, _elementBrowser.SelectedParametersInfoList, _elementBrowser.allParameters);


            TreeNode node = _elementBrowser.bidBrowser.TreeView.SelectedNode;
            List<BidBrowserTreeViewTag> treeViewTags = new List<BidBrowserTreeViewTag>();
            SetRowFilter(node, ref treeViewTags);
            List<StorageClasses.KeyValue> kvps = DataSetUtilities.GetKeyValueList4RowFilter(treeViewTags);

            List<ElementAndParameter> elAndPar = new List<ElementAndParameter>();
            List<ElementId> totals = new List<ElementId>();

            // totals is passed by ref and replaced inside, so afterwards it holds the parameter
            // ids of the columns flagged Total.
            GetElementsAndPars(selectedElements, kvps, elAndPar, _elementBrowser.SelectedParametersInfoList, ref totals);

            // Get the multiconfiguration-guid for the shedule-creation
            string guid4ActiveConfiguration = "";
            try
            {
                guid4ActiveConfiguration = (_elementBrowser.FindForm() as FormAnalyseQuantities1).FormMultiConfigurationController.GetActiveConfigurationUID();
            }
            catch { }

            // Get the multiconfiguration-name for the shedule-creation
            string name4ActiveConfiguration = "";

            try
            {
                name4ActiveConfiguration = (_elementBrowser.FindForm() as FormAnalyseQuantities1).FormMultiConfigurationController.GetActiveConfigurationName();
            }
            catch { }

            // Without a configuration name no schedule is created or updated; the user is warned
            // instead.
            if (string.IsNullOrWhiteSpace(name4ActiveConfiguration))
            {
                MessageBoxUtilities.ShowMessage1(Localization.GetString("messageNoScheduleSavedConf"), MessageBoxIcon.Exclamation);
                return;
            }

            ViewSchedule existingSchedule = null;

            if (!string.IsNullOrWhiteSpace(name4ActiveConfiguration))
            {
                existingSchedule = ScheduleInfoDataPersistance.GetScheduleByExtendedDataScheduleInfo(doc, guid4ActiveConfiguration);
            }

            ScheduleManager sm = new ScheduleManager();
            if (existingSchedule == null)
            {
                // The document is regenerated before the schedule is created.
                DocumentRefreshUtils.RegenerateDocument(doc);

                // The transaction argument is true only when the host form is not shown modally.
                var schedule = sm.CreateShedule(doc, catId, paramIds, elAndPar, name4ActiveConfiguration, !_elementBrowser.FindForm().Modal, totals);

                if (!string.IsNullOrWhiteSpace(name4ActiveConfiguration))
                {
                    if (string.IsNullOrWhiteSpace(guid4ActiveConfiguration))
                    {
                        guid4ActiveConfiguration = Guid.NewGuid().ToString();
                    }

                    // After a create, the UID is stored on the form's configuration controller and
                    // written onto the schedule, so the next run updates this schedule. A new UID
                    // is generated first if the configuration had none.
                    if (schedule != null && !string.IsNullOrWhiteSpace(guid4ActiveConfiguration))
                    {
                        (_elementBrowser.FindForm() as FormAnalyseQuantities1).FormMultiConfigurationController.SetConfigurationUID(guid4ActiveConfiguration);
                        new ScheduleInfo(guid4ActiveConfiguration).PersistOn(schedule);
                        return;

                    }
                }
            }
            else
            {
                // The same totals list is applied to the existing schedule.
                sm.UpdateSchedule(doc, catId, paramIds, elAndPar, existingSchedule, totals);
            }
        }

        /// <summary>
        /// Works in two stages. First it works out which column values identify the selected row,
        /// filters the full element table with them and keeps the first matching row's element as
        /// the only selected element. Then, for each tree filter key, it matches grouping
        /// parameters and then selected parameters by name, as the element browser controller does,
        /// except that each pair carries the parameter's Total flag.
        /// </summary>
        private void GetElementsAndPars(List<Element> selectedElements, List<StorageClasses.KeyValue> kvps, List<ElementAndParameter> elAndPar, List<ParameterInfo> selectedParameters, ref List<ElementId> totalParamIds)
        {
            // Reassigned here, so any list the caller passes in is discarded.
            totalParamIds = new List<ElementId>();
            DataTable allElements = (_elementBrowser as ElementBrowserAQ1)._allElementsTable;
            List<DataGridViewRow> selRows = _elementBrowser.GetSelectedRows();
            var valueIfVaries = "Varies";

            // Only the first selected row is examined; with no selected rows First throws and the
            // method exits with that exception.
            var firstRow = selRows.First();

            var identityColumnNames = new List<string>();
            foreach (DataGridViewCell cell in firstRow.Cells)
            {
                // Only grid columns that also exist in the element table can become identity
                // columns.
                if (allElements.Columns.Contains(cell.OwningColumn.Name))
                {
                    bool addToIdentities = true;
                    ParameterInfo pi = null;
                    try
                    {
                        pi = selectedParameters.Find(x => ParameterInfo.GetParameterInfoName(x) == cell.OwningColumn.Name);

                        // A Total-flagged column is added to the totals once per parameter id and
                        // is never used as a filter column.
                        if (pi != null && pi.KeyValueList.GetItemValueAsBoolean("Total"))
                        {
                            if (!totalParamIds.Any(x => x.IntOrLong() == pi.ParameterId))
                            {
                                totalParamIds.Add(pi.ParameterId.Wrap());
                            }
                            addToIdentities = false;
                        }
                    }
                    catch { }
                    if (addToIdentities)
                    {
                        // A string column counts only when its value is not the "Varies"
                        // placeholder; columns of other types count unless they are listed in
                        // GlobalConstants.invalidAnalyzeTotalParams.
                        if (cell.OwningColumn.ValueType == typeof(string))
                        {
                            if (cell.Value.ToString() != valueIfVaries)
                            {
                                identityColumnNames.Add(cell.OwningColumn.Name);
                            }
                        }
                        else if (!GlobalConstants.invalidAnalyzeTotalParams.Contains(cell.OwningColumn.Name))
                        {
                            identityColumnNames.Add(cell.OwningColumn.Name);
                        }
                    }
                }
            }

            var rowFilterString = "";

            // Each identity column adds an equality condition built from the first row's cell.
            // With Level and Type as identity columns, the string becomes " AND <Level cond> AND
            // <Type cond>" before its leading five characters are cut.
            foreach (var colName in identityColumnNames)
            {
                rowFilterString += " AND " + DataSetUtilities.GetString4RowFilter(colName, firstRow.Cells[colName].Value);
            }

            // With no identity columns the string stays empty, and every row matches.
            if (rowFilterString.Length > 0)
                rowFilterString = rowFilterString.Substring(5); // leave first " AND " away

            try
            {
                // Only current rows are searched, unsorted, and the first match supplies the
                // element from its AGAElementHid cell. An empty result, a failed cast or an
                // invalid filter is swallowed, and the default element stays.
                DataView dv = new DataView((_elementBrowser as ElementBrowserAQ1)._allElementsTable, rowFilterString, "", DataViewRowState.CurrentRows);
                var el = (dv.ToTable().Rows[0]["AGAElementHid"] as ElementInfoCS).Element;

                if (el != null)
                {
                    selectedElements.Clear();
                    selectedElements.Add(el);
                }
            }
            catch { }

            // From here on, selectedElements normally holds a single element, and every pair below
            // is built from its first entry.
            foreach (var kvp in kvps)
            {
                var found = false;

                foreach (var parameter in _elementBrowser.groupingParameters)
                {
                    if (kvp.Key == ParameterInfo.GetParameterInfoName(parameter.Value))
                    {
                        foreach (var el in selectedElements)
                        {
                            if (el != null)
                            {
                                if (parameter.Value.IsBuiltinParameter)
                                {
                                    var param = el.get_Parameter((BuiltInParameter)parameter.Value.ParameterId);
                                    if (param == null)
                                    {
                                        param = el.GetObjectTypeAsElement().get_Parameter((BuiltInParameter)parameter.Value.ParameterId);
                                    }
                                    if (param != null)
                                    {
                                        found = true;
                                        // The third argument carries the parameter's Total flag,
                                        // so total columns are marked as such in the pairs handed
                                        // to the schedule manager.
                                        if (parameter.Value.KeyValueList.GetItemValueAsBoolean("Total"))
                                        {
                                            elAndPar.Add(new ElementAndParameter(selectedElements.First(), parameter.Value.ParameterId.Wrap(), true));
                                            break;
                                        }
                                        else
                                        {
                                            elAndPar.Add(new ElementAndParameter(selectedElements.First(), parameter.Value.ParameterId.Wrap(), false));
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }

                // Selected parameters are searched only when no grouping parameter produced a
                // pair, and the search ends at the first name match even when no element carried
                // that parameter.
                if (!found)
                {
                    foreach (var parameter in _elementBrowser.SelectedParametersInfoList)
                    {
                        if (ParameterInfo.GetParameterInfoName(parameter) == kvp.Key)
                        {
                            foreach (var el in selectedElements)
                            {
                                if (el != null)
                                {
                                    if (parameter.IsBuiltinParameter)
                                    {
                                        var param = el.get_Parameter((BuiltInParameter)parameter.ParameterId);
                                        if (param == null)
                                        {
                                            param = el.GetObjectTypeAsElement().get_Parameter((BuiltInParameter)parameter.ParameterId);
                                        }
                                        if (param != null)
                                        {
                                            found = true;
                                            if (parameter.KeyValueList.GetItemValueAsBoolean("Total"))
                                            {
                                                elAndPar.Add(new ElementAndParameter(selectedElements.First(), parameter.ParameterId.Wrap(), true));
                                                break;
                                            }
                                            else
                                            {
                                                elAndPar.Add(new ElementAndParameter(selectedElements.First(), parameter.ParameterId.Wrap(), false));
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same walk as in the element browser controller: the tags of the node and its ancestors,
        /// leaf first, with the root excluded.
        /// </summary>
        private void SetRowFilter(TreeNode node, ref List<BidBrowserTreeViewTag> fields)
        {
            if (node.Parent != null)
            {
                fields.Add(node.Tag as BidBrowserTreeViewTag);

                SetRowFilter(node.Parent, ref fields);
            }
        }
    }
}
