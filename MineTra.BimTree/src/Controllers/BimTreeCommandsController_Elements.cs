/*
 * Adds an Insert Elements command to a grid of element data and registers it both with a command
 * manager and as a context-menu item. Running it opens an insert window for the element rows in
 * the grid. Only one such window is allowed: a window already open is brought forward instead of
 * opening a second. The selection must be from one category, and the insert is set up from the
 * grid's rows, its selected columns and the selected parameters. The insert itself is queued
 * through the task executor with an external event.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;
using Ac.Mui;
using MineTra.Utilities;
using MineTra.LoggingUtility.ExceptionHandlingForms;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Revit.Extentions.BIDGUI.UserControls;
using MineTra.Revit.Extentions.BIDGUI.CommandsController;
using MineTra.Revit.Extentions.BIDGUI.Utils;
using MineTra.BimTreeCore;

namespace MineTra.BimTree.Controllers
{
      /// <summary>
      /// Extends the base elements controller with one more command. Everything else comes from the
      /// base class.
      /// </summary>
      public class BimTreeCommandsController_Elements : BidDataCommandsController_Elements
      {
            public BimTreeCommandsController_Elements(UcBidData bidData) : base(bidData) { }
            public BimTreeCommandsController_Elements() { }

            /// <summary>
            /// The command is registered under GlobalConstants.menuItemInsertElements, the same
            /// constant used as the context-menu item's name below.
            /// </summary>
            public override void AddCommandsToCommandManager()
            {
                  base.AddCommandsToCommandManager();
                  _commandManager.Commands.Add(new Revit.Extentions.BIDGUI.CommandManager.Command(BimTreeCore.GlobalConstants.menuItemInsertElements, this.menuItemInsertElements_Click, null));
            }
            /// <summary>
            /// The new item is stored in _contextMenuItems under its own Name, so the base class
            /// can reach it by that key.
            /// </summary>
            public override void CreateContextMenuItems()
            {
                  base.CreateContextMenuItems();
                  ToolStripMenuItem contextMenuItemInsertElements = BidDataCommandsController.CreateToolStripMenuItem(BimTreeCore.GlobalConstants.menuItemInsertElements, BimTreeCore.GlobalConstants.menuItemInsertElements, "CommandInsertElements", "");
                  this._contextMenuItems.Add(contextMenuItemInsertElements.Name, contextMenuItemInsertElements);
            }
            /// <summary>
            /// Runs the work synchronously. Any exception inside it is shown there.
            /// </summary>
            public void menuItemInsertElements_Click(object sender, EventArgs e)
            {
                  menuItemInsertElements_Click_Task(sender, e);
            }

            /// <summary>
            /// Apart from the open-window check, the code below does nothing when no rows are found
            /// or no category names are returned. Any exception raised while the insert is being
            /// set up is shown by ExceptionHandler.
            /// </summary>
            public void menuItemInsertElements_Click_Task(object sender, EventArgs e)
            {
                  //1. if active
                  try
                  {
                        {
                              // The window is found by its form name. If it is already open, it is
                              // activated and the method returns, so a second insert window is
                              // never created.
                              Form f = FormUtilities.GetFormOpen("FormElementsBidInsert");
                              if (f != null)
                              {
                                    FormUtilities.ActivateForm(f);
                                    return;
                              }
                        }

                        //0. get selected element infos
                        List<ElementExtentions.ElementInfoCS> elementInfos = Revit.Extentions.BIDGUI.Utils.BidDataUtils.GetGridViewRowsElementInfos(base.BidData.dataGridView);
                        // With no rows, nothing is done and no message is shown.
                        if (elementInfos != null && elementInfos.Count > 0)
                        {
                              List<string> categoryNames = ElementExtentions.ElementInfoCS.GetCategories(elementInfos);
                              // An empty category list ends the method silently. Only two or more
                              // categories trigger the warning.
                              if (categoryNames != null && categoryNames.Count > 0)
                              {
                                    //1. test
                                    if (categoryNames.Count > 1)
                                    {
                                          MessageBoxUtilities.ShowMessage("messageMultipleCategoriesSelected", MessageBoxIcon.Exclamation);
                                          return;
                                    }

                                    //SELECT ELEMENTS
                                    ElementUtils.SelectionUtils.SelectElements(base.BidData.DocumentHolder.ActiveUiDocument, BidDataUtils.GetGridViewRowsElements(base.BidData.dataGridView, ""), true);

                                    {
                                          // Keeps each distinct header of the selected cells that
                                          // matches a selected parameter name, in the order the
                                          // headers first appear.
                                          var cells = base.BidData.dataGridView.SelectedCells.GetDataGridViewCells().Select(item => new { column = item, header = item.OwningColumn.Name });
                                          var headers = cells.Select(x => x.header).Distinct().ToList();

                                          List<string> selectedColumns = new();
                                          foreach (var header in headers)
                                          {
                                                foreach (var parameterInfo in base.BidData.BidDataHolder.SelectedParameters)
                                                {
                                                      if (parameterInfo.Name == header)
                                                      {
                                                            selectedColumns.Add(header);
                                                            break;
                                                      }
                                                }
                                          }
                                          // The insert object gets the grid's element infos, the
                                          // selected parameters and the filtered column names. The
                                          // owning form is passed with "as", so it is null if the
                                          // form is not a FormBidData.
                                          var insertElem = new Revit.Extentions.VB.InsertElements.InsertElements(base.BidData.DocumentHolder.UiApp, Localization.GetString("CommandInsertElements"), base.BidData.LibraryLocation);
                                          insertElem.Modless = true;
                                          insertElem.LeaveSelectedComponents = true;
                                          insertElem.SelectedElementsInfo = elementInfos;
                                          insertElem.HideRelatedElementsTab = true;
                                          insertElem.ParameterInfoList = base.BidData.BidDataHolder.SelectedParameters;
                                          insertElem.SelectedColumnsNames = selectedColumns;
                                          insertElem.FormFromBidData = base.BidData.FindForm() as Revit.Extentions.BIDGUI.Forms.FormBidData;
                                          // The lambda is handed to the executor with an external
                                          // event, so ElementParametersInsert(false) runs through
                                          // that event rather than directly in this handler.
                                          Common.Excecutors.AppDomainBasedStatic.TaskExecutor.ExecuteTaskModalOrModlessWithExternalEvent(() => { insertElem.ElementParametersInsert(false); }, "");
                                    }
                              }
                        }
                  }
                  catch (Exception ex) { ExceptionHandler.Show(ex); }
            }
      }



}
