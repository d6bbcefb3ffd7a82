using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.Common.Excecutors.AppDomainBasedStatic;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BIDGUI.UserControls;
using MineTra.Revit.Extentions.BIDGUI.Utils;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using MineTra.Revit.Extentions.Common.Interfaces;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Base grid-menu controller of the modeless modify window: editing a cell changes the value;
    /// the menu changes type, calculates orientation and sets the framing location mark. Model
    /// changes run through TaskExecutor, each in a transaction of its own.
    /// </summary>
    public class Modify2CommonCommandsCntrollerModless : IModifyElementsController2
    {
        protected ElementBrowserModify2 _elementBrowser;
        protected ContextMenuStrip GridContextMenu;
        protected ToolStripMenuItem menuItemCalculateOrientation;
        protected ToolStripMenuItem menuItemChangeType;
        protected ToolStripMenuItem menuItemSetFramingLocationMark;
        private Transaction _transaction;

        /// <summary>
        /// Asked by the change-value routine whether the custom routine applies to the elements
        /// and the column.
        /// </summary>
        public Func<List<Element>, string, bool> ChangeValueCustomSubRoutineCheckAvailability;
        public Action<UIApplication, DataGridView> ChangeValueCustomSubRoutine;

        public bool createClassificationMenu = true;
        public bool initSortMark;

        /// <summary>
        /// Makes the browser's grid editable and adds the base items to its menu.
        /// </summary>
        public virtual void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            _elementBrowser = elementBrowser;
            GridContextMenu = elementBrowser.bidBrowser.GridContextMenu;
            var grid = elementBrowser.bidBrowser.dataGridView;
            grid.ReadOnly = false;
            grid.CellBeginEdit += Grid_CellBeginEdit;
            grid.CellEndEdit += Grid_CellEndEdit;
            menuItemChangeType = AddMenuItem("menuItemChangeType", "Change Type", ChangeType);
            menuItemCalculateOrientation = AddMenuItem("menuItemCalculateOrientation", "Calculate Orientation", CalculateOrientation);
            menuItemSetFramingLocationMark = AddMenuItem("menuItemSetFramingLocationMark", "Set Framing Location Mark", SetFramingLocationMark);
            GridContextMenu.Opening += GridContextMenu_Opening;
        }

        private ToolStripMenuItem AddMenuItem(string name, string text, Action task)
        {
            var item = new ToolStripMenuItem { Name = name, Size = new Size(203, 22), Text = Localization.GetString(name, text) };
            item.Click += (s, e) => TaskExecutor.ExecuteTaskModalOrModless(task, "");
            GridContextMenu.Items.Add(item);
            return item;
        }

        private void GridContextMenu_Opening(object sender, CancelEventArgs e)
        {
            var elements = _elementBrowser.GetSelectedElements();
            ElementId categoryId = null;
            menuItemChangeType.Enabled = IsElementsOfSingleCategory(elements, ref categoryId) && elements[0].GetObjectTypeAsElement() is ElementType;
            menuItemCalculateOrientation.Enabled = _elementBrowser.GetSelectedColumns().Count == 1;
            menuItemSetFramingLocationMark.Visible = categoryId?.Value == (long)BuiltInCategory.OST_StructuralFraming;
        }

        /// <summary>
        /// A column for which the custom routine is available runs it instead of the cell edit.
        /// </summary>
        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var grid = (DataGridView)sender;
            var column = grid.Columns[e.ColumnIndex].Name;
            if (ChangeValueCustomSubRoutineCheckAvailability?.Invoke(_elementBrowser.GetSelectedElements(), column) == true)
            {
                e.Cancel = true;
                TaskExecutor.ExecuteTaskModalOrModless(() => RunInTransaction(column, () => ChangeValueCustomSubRoutine(_elementBrowser.uiApp, grid)), "");
            }
        }

        /// <summary>
        /// Writes the edited text to the column's parameter of the selected rows' elements; the
        /// edited cell then shows the value the model holds (the old one when the text was refused).
        /// </summary>
        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var grid = (DataGridView)sender;
            var column = grid.Columns[e.ColumnIndex].Name;
            var text = Convert.ToString(grid[e.ColumnIndex, e.RowIndex].Value);
            var parameterInfo = _elementBrowser.bidBrowser.BidDataHolder.SelectedParameters.FirstOrDefault(p => p.Name == column);
            var infos = BidDataUtils.GetGridViewRowsElementInfos(grid);
            TaskExecutor.ExecuteTaskModalOrModless(() => RunInTransaction(column, () =>
            {
                foreach (var parameter in infos.Select(i => i.GetParameter(parameterInfo)).Where(p => p != null && !p.IsReadOnly))
                {
                    if (parameter.StorageType == StorageType.String)
                    {
                        parameter.Set(text);
                    }
                    else
                    {
                        parameter.SetValueString(text);
                    }
                }
                grid[e.ColumnIndex, e.RowIndex].Value = _elementBrowser.bidBrowser.GetFieldValue((ElementInfoCS)grid[UcBidData.ElementColumnName, e.RowIndex].Value, column);
            }), "");
        }

        /// <summary>
        /// Changes the selected elements' type to another type of their family, picked by the user.
        /// </summary>
        private void ChangeType()
        {
            var elements = _elementBrowser.GetSelectedElements();
            var type = (ElementType)elements[0].GetObjectTypeAsElement();
            var types = new FilteredElementCollector(type.Document).WhereElementIsElementType().Cast<ElementType>()
                .Where(t => t.Category?.Id == type.Category?.Id && t.FamilyName == type.FamilyName).ToList();
            var name = PickDialog.Pick(menuItemChangeType.Text, types.Select(t => t.Name), type.Name);
            if (name != null)
            {
                RunInTransaction(menuItemChangeType.Text, () => elements.ForEach(e => e.ChangeTypeId(types.First(t => t.Name == name).Id)));
            }
        }

        /// <summary>
        /// Writes each selected element's compass direction into the selected column's parameter.
        /// </summary>
        private void CalculateOrientation()
        {
            var column = _elementBrowser.GetSelectedColumns()[0].Name;
            var config = CalculateOrientationConfig.GetConfiguration();
            RunInTransaction(menuItemCalculateOrientation.Text, () => _elementBrowser.GetSelectedElements().ForEach(e => OrientationServices.CalculateElementOrientation(e, config, column)));
        }

        /// <summary>
        /// Writes into the Mark of each selected element on a location line the names of the grids
        /// nearest its two ends, e.g. "A-B".
        /// </summary>
        private void SetFramingLocationMark()
        {
            var grids = new FilteredElementCollector(_elementBrowser.uiApp.ActiveUIDocument.Document).OfClass(typeof(Grid)).Cast<Grid>().ToList();
            RunInTransaction(menuItemSetFramingLocationMark.Text, () =>
            {
                foreach (var element in _elementBrowser.GetSelectedElements())
                {
                    if (element.Location is LocationCurve location)
                    {
                        element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.Set(NearestGrid(grids, location.Curve, 0) + "-" + NearestGrid(grids, location.Curve, 1));
                    }
                }
            });
        }

        /// <summary>
        /// The name of the grid nearest an end of the curve, among the grids not parallel to it.
        /// </summary>
        private static string NearestGrid(List<Grid> grids, Curve curve, int end)
        {
            var point = curve.GetEndPoint(end);
            var direction = (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
            return grids.Select(g => new { g.Name, Origin = g.Curve.GetEndPoint(0), Direction = (g.Curve.GetEndPoint(1) - g.Curve.GetEndPoint(0)).Normalize() })
                .Where(g => Math.Abs(g.Direction.X * direction.Y - g.Direction.Y * direction.X) > 1e-6)
                .OrderBy(g => Math.Abs((point.X - g.Origin.X) * g.Direction.Y - (point.Y - g.Origin.Y) * g.Direction.X))
                .Select(g => g.Name).FirstOrDefault();
        }

        private void RunInTransaction(string name, Action action)
        {
            StartTransactionForModeless(name);
            try
            {
                action();
                CommitModelessTransaction();
            }
            finally
            {
                CommitModelessTransaction(true);
            }
        }

        /// <summary>
        /// Inserts newItem into the grid menu right after anchor; at the end when anchor is not there.
        /// </summary>
        protected void AddMenuItemAfterItem(ToolStripMenuItem newItem, ToolStripItem anchor)
        {
            int index = anchor == null ? -1 : GridContextMenu.Items.IndexOf(anchor);
            if (index < 0)
            {
                GridContextMenu.Items.Add(newItem);
            }
            else
            {
                GridContextMenu.Items.Insert(index + 1, newItem);
            }
        }

        /// <summary>
        /// True when every element has the same category, whose id is written to categoryId.
        /// </summary>
        protected bool IsElementsOfSingleCategory(List<Element> elements, ref ElementId categoryId)
        {
            if (elements == null || elements.Count == 0)
            {
                return false;
            }
            ElementId first = null;
            foreach (var element in elements)
            {
                if (element?.Category == null)
                {
                    return false;
                }
                if (first == null)
                {
                    first = element.Category.Id;
                }
                else if (!first.Equals(element.Category.Id))
                {
                    return false;
                }
            }
            categoryId = first;
            return true;
        }

        /// <summary>
        /// Opens a transaction on the active document for work started from the modeless window.
        /// </summary>
        protected void StartTransactionForModeless(string transactionName)
        {
            _transaction = new Transaction(_elementBrowser.uiApp.ActiveUIDocument.Document, transactionName);
            _transaction.Start();
        }

        /// <summary>
        /// Commits (or rolls back) the transaction StartTransactionForModeless opened, if still open.
        /// </summary>
        protected void CommitModelessTransaction(bool rollBack = false)
        {
            if (_transaction?.GetStatus() == TransactionStatus.Started)
            {
                if (rollBack)
                {
                    _transaction.RollBack();
                }
                else
                {
                    _transaction.Commit();
                }
            }
        }
    }
}
