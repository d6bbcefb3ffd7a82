/*
 * Adds Revit-specific commands to the context menu of an element grid, on top of a base controller
 * that already owns the grid, its menu and the modeless transaction helpers. InitController
 * inserts an Insert Elements item, hooks the menu's Opening event and then calls InitalizeMenu,
 * which adds the orientation-configuration and replace-nested-type items. Each time the menu
 * opens, Grid_Opening reads the current grid selection and decides whether those two items are
 * shown or enabled. The orientation and replace commands hand their work to the shared task
 * executor, which runs it inside a transaction that is started and ended by the base class.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Ac.Mui;
using MineTra.Utilities;
using MineTra.LoggingUtility.ExceptionHandlingForms;
using MineTra.Utilities.Extensions;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands;
using MineTra.Common.ObjSrvcExecutors;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using MineTra.Revit.Extentions.Common.Controls.SortMarkClasses;

namespace MineTra.BimTree.Controllers
{
    public class BIMTreeController : Modify2CommonCommandsCntrollerModless
    {
        /// <summary>
        /// Created in InitalizeMenu and read in Grid_Opening, so InitController must run before the
        /// menu is first opened or these are still null.
        /// </summary>
        ToolStripMenuItem menuItemCalculateOrientationConf;
        ToolStripMenuItem menuItemReplaceNestedType;

        /// <summary>
        /// Puts each new item right after a matching item from the base menu. It also points the
        /// base's ChangeValueCustomSubRoutine hooks at ReplaceNestedTypeCommand, so the base
        /// change-value path can call the same check and routine.
        /// </summary>
        public void InitalizeMenu()
        {
            menuItemCalculateOrientationConf = new()
            {
                Name = "menuItemCalculateOrientationConf",
                Size = new Size(203, 22),
                Text = Localization.GetString("menuItemCalculateOrientationConf"),
            };
            menuItemCalculateOrientationConf.Click += menuItemCalculateOrientationConf_Click;
            // Places the new item directly after the existing orientation item rather than at the
            // end of the menu.
            AddMenuItemAfterItem(menuItemCalculateOrientationConf, menuItemCalculateOrientation);

            menuItemReplaceNestedType = ReplaceNestedTypeCommand.GetToolStripItem();
            menuItemReplaceNestedType.Click += menuItemReplaceNestedType_Click;
            // The same availability test is used here and in Grid_Opening, so the hook and the
            // menu item agree on when replacing is allowed.
            ChangeValueCustomSubRoutineCheckAvailability = ReplaceNestedTypeCommand.IsAvailable;
            ChangeValueCustomSubRoutine = ReplaceNestedTypeCommand.ReplaceNestedType;
            AddMenuItemAfterItem(menuItemReplaceNestedType, menuItemChangeType);

        }
        /// <summary>
        /// Both inserts use index 0, so the one made last ends up on top: the menu begins with
        /// Insert Elements, then the separator, then the base items.
        /// </summary>
        public override void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            base.InitController(ref elementBrowser);

            var separator = new ToolStripSeparator { Name = "menuItemSeparatorBIMtree" };
            // Hooked here so the two selection-dependent items are re-evaluated on every menu
            // open, not once at startup.
            this.GridContextMenu.Opening += Grid_Opening;
            this.GridContextMenu.Items.Insert(0, separator);

            var menuItemInsertElements = new System.Windows.Forms.ToolStripMenuItem
            {
                Name = "menuItemInsertElements",
                Size = new System.Drawing.Size(203, 22),
                Text = Localization.GetString("CommandInsertElements")
            };
            menuItemInsertElements.Click += this.menuItemInsertElements_Click;
            this.GridContextMenu.Items.Insert(0, menuItemInsertElements);

            InitalizeMenu();

        }

        /// <summary>
        /// If any step throws, the exception is discarded and the items keep whatever Visible and
        /// Enabled values they had when the menu last opened.
        /// </summary>
        private void Grid_Opening(object sender, EventArgs e)
        {
            try
            {
                List<Element> elements = _elementBrowser.GetSelectedElements();
                ElementId categoryId = null;

                // IsElementsOfSingleCategory fills categoryId through ref, which the else branch
                // uses.
                if (IsElementsOfSingleCategory(elements, ref categoryId) == false)
                {
                    menuItemCalculateOrientationConf.Visible = false;
                    menuItemReplaceNestedType.Enabled = false;
                }
                else
                {
                    // A single selected row stands for its whole category: with one row of a
                    // 40-element category selected, the checks below run on all 40 elements.
                    if (elements.Count == 1)
                    {
                        elements = _elementBrowser.GetAllElementsAsElementsForCategory(categoryId.IntOrLong());
                    }
                    menuItemCalculateOrientationConf.Visible = OrientationServices.SetWriteOrientationMenu(elements, _elementBrowser.uiApp);
                    List<DataGridViewColumn> selectedColumns = _elementBrowser.GetSelectedColumns();
                    // Replacing needs exactly one selected column, because that column's name is
                    // what IsAvailable checks. With zero or two or more columns the item is
                    // disabled.
                    if (selectedColumns.Count == 1)
                    {
                        menuItemReplaceNestedType.Enabled = ReplaceNestedTypeCommand.IsAvailable(elements, selectedColumns[0].Name);
                    }
                    else
                    {
                        menuItemReplaceNestedType.Enabled = false;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The handler only queues the work as a lambda on the task executor, with an empty second
        /// argument.
        /// </summary>
        private void menuItemCalculateOrientationConf_Click(object sender, EventArgs e)
        {
            Common.Excecutors.AppDomainBasedStatic.TaskExecutor.ExecuteTaskModalOrModless(() => menuItemCalculateOrientationConf_ClickTask(sender, e), "");
        }

        public void menuItemCalculateOrientationConf_ClickTask(object sender, EventArgs e)
        {
            var doc = _elementBrowser.uiApp.ActiveUIDocument.Document;
            string markName = null;
            List<Element> elements = null;
            DataGridView grid = _elementBrowser.bidBrowser.DataGridView;
            bool isShared = false;
            Category cat = null;
            // Reads the category, target parameter name and elements from the grid. Nothing
            // happens unless this returns true.
            if (CopyHostElementMarkCommand.CopyHostElementMarkGetDataFromDataGridREFACTORED(ref isShared, ref cat, ref markName, ref elements, ref grid, doc, StorageType.String))
            {
                bool transaction = false;
                // For a shared parameter, the transaction opens first and markName is replaced by
                // the name returned from InstaceTextParametersGetter. transaction records this so
                // the dialog branch does not open a second one.
                if (isShared)
                {
                    this.StartTransactionForModeless(Localization.GetString("menuItemCalculateOrientationConf"));

                    transaction = true;
                    markName = InstaceTextParametersGetter.GetParameter(doc, cat, "", SpecTypeId.String.Text);
                }

                // With no target parameter name, the method stops before any element is
                // calculated.
                if (string.IsNullOrWhiteSpace(markName))
                {
                    this.CommitModelessTransaction(true);
                    return;
                }
                // As in Grid_Opening, one selected row is widened to every element of the
                // category.
                if (elements.Count == 1)
                {
                    elements = _elementBrowser.GetAllElementsAsElementsForCategory(cat.Id.IntOrLong());
                }

                // The config object is bound as the dialog's DataContext, so the values confirmed
                // in the dialog are the ones passed to each element's calculation below.
                var config = CalculateOrientationConfig.GetConfiguration();
                var windoww = new CalculateOrientationForm() { Title = Localization.GetString("menuItemCalculateOrientationConf"), DataContext = config };
                // If the dialog is cancelled, the transaction is rolled back. If it is confirmed,
                // the transaction is committed in finally, unless the calculation throws partway
                // through: then it is rolled back and the error shown.
                if (windoww.ShowDialog().Value)
                {
                    try
                    {
                        if (!transaction)
                        {
                            this.StartTransactionForModeless(Localization.GetString("menuItemCalculateOrientationConf"));
                        }

                        // Writes each element's orientation into the parameter named markName, one
                        // element at a time and in list order.
                        foreach (var item in elements)
                        {
                            OrientationServices.CalculateElementOrientation(item, config, markName);
                        }

                        // Makes sure the markName column exists, is selected and is redrawn, so
                        // the values just written show up in the grid.
                        _elementBrowser.AddToAllParametersIfNeeded(markName, elements);
                        _elementBrowser.AddToSelectedParameters(markName);
                        _elementBrowser.RefreshDataLIGHT(markName);
                    }
                    catch (Exception ex)
                    {
                        CommitModelessTransaction(true);
                        ExceptionHandler.Show(ex);
                    }
                    finally
                    {
                        CommitModelessTransaction(false);
                    }
                }
                else
                {
                    CommitModelessTransaction(true);
                }
            }
        }

        private void menuItemReplaceNestedType_Click(object sender, EventArgs e)
        {
            Common.Excecutors.AppDomainBasedStatic.TaskExecutor.ExecuteTaskModalOrModless(() => menuItemReplaceNestedType_ClickTask(sender, e), "");
        }

        /// <summary>
        /// The replacement runs between StartTransactionForModeless and CommitModelessTransaction,
        /// so all changes are made inside that transaction.
        /// </summary>
        public void menuItemReplaceNestedType_ClickTask(object sender, EventArgs e)
        {
            StartTransactionForModeless(this.menuItemCalculateOrientationConf.Name);
            ReplaceNestedTypeCommand.ReplaceNestedType(_elementBrowser.uiApp, _elementBrowser.bidBrowser.DataGridView);
            CommitModelessTransaction();
        }

        /// <summary>
        /// Runs directly in the click handler, not through the task executor.
        /// </summary>
        private void menuItemInsertElements_Click(object sender, EventArgs e)
        {
            //1. test
            List<ElementExtentions.ElementInfoCS> selectedElementInfos = _elementBrowser.GetGridViewElementInfos();

            List<string> categoryNames = ElementExtentions.ElementInfoCS.GetCategories(selectedElementInfos);
            // Exactly one category is required. A null list, an empty list or two or more
            // categories all show the same message and stop.
            if (categoryNames == null || categoryNames.Count != 1)
            {
                MessageBoxUtilities.ShowMessage("messageMultipleCategoriesSelected", MessageBoxIcon.Exclamation);
                return;
            }

            // Selects the grid's elements in the active Revit document before the insert starts.
            ElementExtentions.ElementInfoCS.SelectElements(_elementBrowser.uiApp.ActiveUIDocument, selectedElementInfos, true);

            List<ElementExtentions.ParameterInfo> paramInfos = _elementBrowser.LoadSelectedParameters();

            {
                // Builds the list of selected columns. Headers of the selected cells are
                // de-duplicated, and only those matching a loaded parameter name are kept. For
                // example, cells in columns Mark, Mark and Id, with only Mark loaded, give the
                // list [Mark].
                var cells = _elementBrowser.bidBrowser.dataGridView.SelectedCells.GetDataGridViewCells().Select(item => new { column = item, header = item.OwningColumn.Name });
                var headers = cells.Select(x => x.header).Distinct().ToList();

                List<string> selectedColumns = new();
                var paramInfoss = _elementBrowser.LoadSelectedParameters();
                foreach (var header in headers)
                {
                    foreach (var parameterInfo in paramInfoss)
                    {
                        if (parameterInfo.Name == header)
                        {
                            selectedColumns.Add(header);
                            break;
                        }
                    }
                }
                // The form is obtained with "as", so a host form of another type reaches
                // InsertElementsExternal as null.
                Core.InsertElementsExternal(selectedElementInfos, paramInfos, selectedColumns, _elementBrowser.FindForm() as MODIFY2_TEST, _elementBrowser.uiApp);
            }
        }
    }
}
