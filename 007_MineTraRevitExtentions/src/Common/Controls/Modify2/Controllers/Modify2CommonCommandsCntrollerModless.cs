using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.Revit.Extentions.Common.Interfaces;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers
{
    /// <summary>
    /// Base grid-menu controller of the modeless modify window: change value, change type,
    /// calculate orientation, set framing location mark. Placeholder until the modify-window job
    /// lands.
    /// </summary>
    public class Modify2CommonCommandsCntrollerModless : IModifyElementsController2
    {
        protected ElementBrowserModify2 _elementBrowser;
        protected ContextMenuStrip GridContextMenu;
        protected ToolStripMenuItem menuItemCalculateOrientation;
        protected ToolStripMenuItem menuItemChangeType;

        /// <summary>
        /// Asked by the change-value routine whether the custom routine applies to the elements
        /// and the column.
        /// </summary>
        public Func<List<Element>, string, bool> ChangeValueCustomSubRoutineCheckAvailability;
        public Action<UIApplication, DataGridView> ChangeValueCustomSubRoutine;

        public bool createClassificationMenu = true;
        public bool initSortMark;

        public Modify2CommonCommandsCntrollerModless()
        {
            throw new NotSupportedException();
        }

        public virtual void InitController(ref ElementBrowserModify2 elementBrowser)
        {
            throw new NotSupportedException();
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

        protected void StartTransactionForModeless(string transactionName)
        {
            throw new NotSupportedException();
        }

        protected void CommitModelessTransaction(bool rollBack = false)
        {
            throw new NotSupportedException();
        }
    }
}
