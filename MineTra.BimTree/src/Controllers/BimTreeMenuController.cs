/*
 * Adds two entries to the element browser's grid context menu and runs them against the current
 * selection. Grid_Opening shows the schedule item whenever elements are selected, and shows the
 * area item only when every selected element is an Area. The schedule command turns the selected
 * tree node's path into key/value filters and matches them to built-in parameters found on the
 * selected elements. It then either updates the schedule tied to the active saved configuration's
 * UID, or creates a schedule and ties it to that UID. The boundary command runs AreaManager inside
 * its own transaction, and both clicks go through TaskExecutor.ExecuteTaskModalOrModless.
 */
using Ac;
using Ac.Mui;
using MineTra.ElementExtentions;
using MineTra.ElementUtils;
using MineTra.Revit.Extentions;
using MineTra.Revit.Extentions.BID;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Migrate2013.Schedules;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Utilities.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MineTra.Common.Excecutors.AppDomainBasedStatic;
using MineTra.LoggingUtility.ExceptionHandlingForms;
using System.Text;

namespace MineTra.BimTree.Controllers
{
    /// <summary>
    /// InitController must run before any menu event, since it creates both menu items and stores
    /// the browser that every handler reads.
    /// </summary>
    public class BimTreeMenuController : BIMTreeController
    {
        private ToolStripMenuItem menuItemCreateSchedule;
        private ToolStripMenuItem menuItemDrawAreaBoundaries;

        /// <summary>
        /// When true, the schedule command opens its own transaction around the UID storage or the
        /// schedule update and commits it after a regeneration; the flag is also handed to
        /// CreateShedule.
        /// </summary>
        public bool UseTransaction = false;

        /// <summary>
        /// Stores the browser and hooks Opening before the base setup runs. The two items are
        /// created last, after base.InitController, so the anchor lookup in InitalizeMenu sees the
        /// menu as it stands at that point.
        /// </summary>
        public override void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            _elementBrowser = elementBrowser;
            GridContextMenu = elementBrowser.bidBrowser.GridContextMenu;
            GridContextMenu.Opening += Grid_Opening;
            createClassificationMenu = false;

            base.InitController(ref elementBrowser);

            InitalizeMenu();
        }

        /// <summary>
        /// Recomputes both items' visibility each time the menu opens. With an empty selection the
        /// schedule item is hidden but the area item stays visible, because the loop never runs.
        /// With two Areas and one wall selected, the wall's category differs and the area item is
        /// hidden. Any exception is swallowed, leaving whatever visibility was already set.
        /// </summary>
        private void Grid_Opening(object sender, EventArgs e)
        {
            try
            {
                List<Element> selectedElements = _elementBrowser.GetSelectedElements();
                if (selectedElements.Count > 0)
                {
                    menuItemCreateSchedule.Visible = true;
                }
                else
                {
                    menuItemCreateSchedule.Visible = false;
                }

                // The built-in category enum value, widened to long so it compares with
                // IntOrLong() of a category id.
                var areaId = (long)BuiltInCategory.OST_Areas;
                var visible = true;
                foreach (var element in selectedElements)
                {
                    // A null element, or one without a category, also hides the item.
                    if (element == null || element.Category == null)
                    {
                        visible = false;
                    }
                    else if (element.Category.Id.IntOrLong() != areaId)
                    {
                        visible = false;
                    }
                }
                menuItemDrawAreaBoundaries.Visible = visible;
            }
            catch { }
        }

        /// <summary>
        /// The schedule item goes to the top of the menu. The area item goes just above the item
        /// named menuItemSetFramingLocationMark; if no item has that name it is never inserted,
        /// though Grid_Opening still sets its Visible flag.
        /// </summary>
        private void InitalizeMenu()
        {
            menuItemCreateSchedule = new ToolStripMenuItem();
            menuItemCreateSchedule.Name = "menuItemCreateSchedule";
            menuItemCreateSchedule.Size = new Size(203, 22);
            menuItemCreateSchedule.Text = Localization.GetString("menuItemCreateUpdateSchedule");
            menuItemCreateSchedule.Click += menuItemCreateSchedule_Click;
            GridContextMenu.Items.Insert(0, menuItemCreateSchedule);

            menuItemDrawAreaBoundaries = new ToolStripMenuItem();
            menuItemDrawAreaBoundaries.Name = "menuItemDrawAreaBoundaries";
            menuItemDrawAreaBoundaries.Size = new Size(203, 22);
            menuItemDrawAreaBoundaries.Text = Localization.GetString("menuItemDrawAreaBoundaries");
            menuItemDrawAreaBoundaries.Click += DrawAreaBoundaries_Click;

            // Inserting at i shifts the anchor down one place; the break keeps the loop from
            // reaching it again.
            for (int i = 0; i < GridContextMenu.Items.Count; i++)
            {
                if (GridContextMenu.Items[i].Name == "menuItemSetFramingLocationMark")
                {
                    GridContextMenu.Items.Insert(i, menuItemDrawAreaBoundaries);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the boundary drawing through TaskExecutor, passing an empty second argument.
        /// </summary>
        private void DrawAreaBoundaries_Click(object sender, EventArgs e)
        {
            TaskExecutor.ExecuteTaskModalOrModless(() =>
            {
                DrawAreaBoundariesTask();
            }, "");
        }

        /// <summary>
        /// Draws boundary curves for the selected elements in one transaction, committed only when
        /// the drawing returns Succeeded and rolled back on any other result or exception; an
        /// exception is shown.
        /// </summary>
        private void DrawAreaBoundariesTask()
        {
            Transaction trans = null;
            try
            {
                var uiDoc = _elementBrowser.uiApp.ActiveUIDocument;
                Document doc = uiDoc.Document;
                trans = new Transaction(doc);
                trans.Start(Localization.GetString("menuItemDrawAreaBoundaries"));

                var areaManager = new AreaManager(doc);
                List<Element> selectedElements = _elementBrowser.GetSelectedElements();

                var result = areaManager.DrawAreaBoundaryCurves(selectedElements);
                if(result == Result.Succeeded)
                {
                    trans.Commit();
                }
                else
                {
                    trans.RollBack();
                }
            }
            catch (Exception ex)
            {
                if(trans != null && trans.GetStatus() == TransactionStatus.Started)
                {
                    trans.RollBack();
                }
                ExceptionHandler.Show(ex);
            }
            // Whatever path was taken above, a transaction still in Started state is rolled back
            // here, so none is left open when the method returns.
            if(trans != null && trans.GetStatus() == TransactionStatus.Started)
            {
                trans.RollBack();
            }
        }

        /// <summary>
        /// Menu click handler; defers the work to menuItemCreateSchedule_ClickTask through
        /// TaskExecutor.
        /// </summary>
        public void menuItemCreateSchedule_Click(object sender, EventArgs e)
        {
            TaskExecutor.ExecuteTaskModalOrModless(() =>
            {
                menuItemCreateSchedule_ClickTask(sender,e);
            }, "");
        }

        /// <summary>
        /// Builds or refreshes the schedule for the active saved configuration. The configuration
        /// name decides whether anything happens at all, and the UID decides between update (a
        /// schedule carrying that UID exists) and create. After a create, a UID is generated when
        /// the configuration had none. It is stored on the form's configuration controller and
        /// persisted on the new schedule, so the next run with the same configuration finds that
        /// schedule and updates it.
        /// </summary>
        public void menuItemCreateSchedule_ClickTask(object sender, EventArgs e)
        {
            Document doc = _elementBrowser.uiApp.ActiveUIDocument.Document;
            List<Element> selectedElements = _elementBrowser.GetSelectedElements();

            ElementId catId = ScheduleUtils.GetCategoryIdForSchedule(_elementBrowser.SelectedCategories);

            List<ParameterInfo> selectedParameters = null;

            // If loading the saved parameter selection fails or yields null, the browser's current
            // SelectedParametersInfoList is used instead.
            try
            {
                selectedParameters = _elementBrowser.LoadSelectedParameters();
            }
            catch { }

            if (selectedParameters == null)
            {
                selectedParameters = _elementBrowser.SelectedParametersInfoList;
            }

            List<ElementId> paramIds = ParameterInfo.GetFieldsParametrIds(_elementBrowser.bidBrowser.GroupFields, _elementBrowser.groupingParameters, selectedParameters, _elementBrowser.allParameters);


            // The selected tree node's path up to the root becomes the key/value filter list used
            // to pick schedule parameters.
            TreeNode node = _elementBrowser.bidBrowser.TreeView.SelectedNode;
            List<BidBrowserTreeViewTag> treeViewTags = new List<BidBrowserTreeViewTag>();
            SetRowFilter(node, ref treeViewTags);
            List<StorageClasses.KeyValue> kvps = DataSetUtilities.GetKeyValueList4RowFilter(treeViewTags);


            List<ElementAndParameter> elAndPar = new List<ElementAndParameter>();

            GetElementsAndPars(selectedElements, kvps, elAndPar);

            // Get the multiconfiguration-guid for the shedule-creation
            string guid4ActiveConfiguration = "";
            // The host form is expected to be MODIFY2_TEST; if the cast or the call fails, the UID
            // stays empty.
            try
            {
                guid4ActiveConfiguration = (_elementBrowser.FindForm() as MODIFY2_TEST).FormMultiConfigurationController.GetActiveConfigurationUID();
            }
            catch { }

            // Get the multiconfiguration-name for the shedule-creation
            string name4ActiveConfiguration = "";

            try
            {
                name4ActiveConfiguration = (_elementBrowser.FindForm() as MODIFY2_TEST).FormMultiConfigurationController.GetActiveConfigurationName();
            }
            catch { }

            // Without a saved configuration name there is nothing to attach the schedule to, so
            // the user is warned and nothing is created or updated.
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

            Transaction transaction = null;
            ScheduleManager sm = new ScheduleManager();
            try
            {
                if (existingSchedule == null)
                {
                    // The configuration name is passed as the new schedule's name argument, and
                    // UseTransaction is passed through.
                    var schedule = sm.CreateShedule(doc, catId, paramIds, elAndPar, name4ActiveConfiguration, UseTransaction);

                    if (!string.IsNullOrWhiteSpace(name4ActiveConfiguration))
                    {
                        if (string.IsNullOrWhiteSpace(guid4ActiveConfiguration))
                        {
                            guid4ActiveConfiguration = Guid.NewGuid().ToString();
                        }

                        // A null schedule skips both the UID storage and PersistOn, so the
                        // configuration gets no link.
                        if (schedule != null && !string.IsNullOrWhiteSpace(guid4ActiveConfiguration))
                        {
                            // This transaction starts only after CreateShedule, so it covers just
                            // the UID storage and PersistOn; a failed Start is ignored.
                            if (UseTransaction)
                            {
                                transaction = new Transaction(doc, Localization.GetString("menuItemCreateUpdateSchedule"));
                                try
                                {
                                    transaction.Start();
                                }
                                catch { }
                            }
                            (_elementBrowser.FindForm() as MODIFY2_TEST).FormMultiConfigurationController.SetConfigurationUID(guid4ActiveConfiguration);
                            // The UID written onto the schedule here is what
                            // GetScheduleByExtendedDataScheduleInfo matches on in later runs.
                            new ScheduleInfo(guid4ActiveConfiguration).PersistOn(schedule);
                        }
                    }
                }
                else
                {
                    if (UseTransaction)
                    {
                        transaction = new Transaction(doc, Localization.GetString("menuItemCreateUpdateSchedule"));
                        try
                        {
                            transaction.Start();
                        }
                        catch { }
                    }

                    sm.UpdateSchedule(doc, catId, paramIds, elAndPar, existingSchedule);
                }
            }
            catch (Exception ex)
            {
                // A failure partway rolls back what this command changed and is shown.
                if (transaction?.GetStatus() == TransactionStatus.Started)
                {
                    transaction.RollBack();
                }
                ExceptionHandler.Show(ex);
                return;
            }


            // The active view is regenerated and refreshed before Commit; a failure in either step
            // is swallowed.
            if (UseTransaction)
            {
                try
                {
                    DocumentRefreshUtils.RegenerateWithRefreshActiveView(doc);
                    transaction.Commit();
                }
                catch { }
            }
        }

        /// <summary>
        /// Collects the Tag of the given node and of each ancestor, stopping before the root, leaf
        /// first. For root &gt; Level 1 &gt; Walls with Walls selected, the list becomes [Walls
        /// tag, Level 1 tag]; selecting the root adds nothing. node must be non-null, and a Tag
        /// that is not a BidBrowserTreeViewTag is added as null.
        /// </summary>
        private void SetRowFilter(TreeNode node, ref List<BidBrowserTreeViewTag> fields)
        {
            if (node.Parent != null)
            {
                fields.Add(node.Tag as BidBrowserTreeViewTag);

                SetRowFilter(node.Parent, ref fields);
            }
        }

        /// <summary>
        /// For each filter key, looks first among the grouping parameters and then among the
        /// selected parameters for one whose name equals the key. It checks that parameter on the
        /// selected elements in order, trying only built-in parameters, first on the element itself
        /// and then on its type element. The first element carrying the parameter adds one pair,
        /// built from the first selected element and that parameter id with the total flag false,
        /// so each key yields at most one pair.
        /// </summary>
        private void GetElementsAndPars(List<Element> selectedElements, List<StorageClasses.KeyValue> kvps, List<ElementAndParameter> elAndPar)
        {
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
                                        elAndPar.Add(new ElementAndParameter(selectedElements.First(), parameter.Value.ParameterId.Wrap(), false));
                                        break;
                                    }
                                }
                            }
                        }
                        // Stops scanning grouping parameters once this key has a pair; a name
                        // match with no hit keeps scanning.
                        if (found)
                        {
                            break;
                        }
                    }
                }

                // The fallback over selected parameters runs only when no grouping parameter
                // produced a pair.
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
                                            elAndPar.Add(new ElementAndParameter(selectedElements.First(), parameter.ParameterId.Wrap(), false));
                                            break;
                                        }
                                    }
                                }
                            }
                            // The search ends at the first name match among selected parameters,
                            // whether or not any element carried that parameter.
                            break;
                        }
                    }
                }
            }
        }
    }
}
