/*
 * Exercises the BIM dashboard end to end against a small XML model opened through Models.Open.
 * Each test starts a command through Core with an action name, then drives the Windows Forms
 * dashboard, its tree, grid and context menu, and the insert dialog as a user would. Start runs
 * the protected start inside Dialogs.Run, so message texts raised during the command can be
 * checked afterwards in Dialogs.All. Dashboard looks the open form up by name on every access, so
 * it always reflects the form open at that moment. Each test closes all dialogs in a finally
 * block, so an open modeless form does not carry over into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.BimTree;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BIDGUI.Forms;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Revit.Extentions.VB.InsertElements;
using MineTra.Utilities.AppDomainUtils;
using Xunit;

namespace MineTra.Tests
{
    /// <summary>The BIM dashboard, its selected-only form and "Insert BIM Elements".</summary>
    public class DashboardTests
    {
        /// <summary>
        /// Level 1 holds three instances: desks 200 and 201 of type A, and lamp 300. Level 2 holds
        /// only desk 202 of type B. That gives the tree counts 3 and 1, and explains why Level 1's
        /// Desk node has a single child "A (2)". Only 200 has a Comments value, and 201 is rotated
        /// by 90, so the insert test can check that rotation is copied.
        /// </summary>
        const string Model = "<Model title=\"T\" units=\"METRIC\">"
            + "<Level id=\"10\" name=\"Level 1\" elevation=\"0\" /><Level id=\"11\" name=\"Level 2\" elevation=\"10\" />"
            + "<Family name=\"Desk\" category=\"OST_Furniture\"><Param name=\"Mark\" storage=\"String\" builtin=\"ALL_MODEL_MARK\" />"
            + "<Param name=\"Comments\" storage=\"String\" builtin=\"ALL_MODEL_INSTANCE_COMMENTS\" /><Type name=\"A\" /><Type name=\"B\" /></Family>"
            + "<Family name=\"Lamp\" category=\"OST_LightingFixtures\"><Param name=\"Mark\" storage=\"String\" builtin=\"ALL_MODEL_MARK\" /><Type name=\"L\" /></Family>"
            + "<Instance id=\"200\" type=\"Desk:A\" level=\"Level 1\" x=\"5\" y=\"5\"><Param name=\"Mark\" value=\"D1\" /><Param name=\"Comments\" value=\"c\" /></Instance>"
            + "<Instance id=\"201\" type=\"Desk:A\" level=\"Level 1\" x=\"10\" y=\"5\" rotation=\"90\"><Param name=\"Mark\" value=\"D2\" /></Instance>"
            + "<Instance id=\"202\" type=\"Desk:B\" level=\"Level 2\" x=\"8\" y=\"2\" z=\"10\"><Param name=\"Mark\" value=\"D3\" /></Instance>"
            + "<Instance id=\"300\" type=\"Lamp:L\" level=\"Level 1\" x=\"1\" y=\"1\"><Param name=\"Mark\" value=\"L1\" /></Instance></Model>";

        /// <summary>
        /// The action string names the command to run, and core.Result carries that command's
        /// outcome (Succeeded or Cancelled) back to the caller.
        /// </summary>
        static Core Start(UIApplication uiApp, string action)
        {
            var core = new Core { uiApp = uiApp, action = action, TransactionName = "x" };
            Dialogs.Run(core.StartProtected);
            return core;
        }

        /// <summary>
        /// GetFormOpen gives null when no form of that name is open, as the selected-only test
        /// asserts. In that case the cast yields null and any member access through Dashboard
        /// throws.
        /// </summary>
        static FormBidData Dashboard => (FormBidData)FormUtilities.GetFormOpen(nameof(FormBidData));

        /// <summary>
        /// Node labels take the form "name (count)", so comparing only the labels checks both the
        /// grouping and the counts.
        /// </summary>
        static string[] Texts(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        /// <summary>
        /// The root node is selected first so that the grid lists every element. Then only the Mark
        /// cells of the matching rows are selected, which makes Mark the only selected column. The
        /// insert test relies on this to expect Mark to be copied and Comments not.
        /// </summary>
        static DataGridView SelectMarks(params string[] marks)
        {
            var grid = Dashboard.BidData.dataGridView;
            Dashboard.BidData.TreeView.SelectedNode = Dashboard.BidData.TreeView.Nodes[0];
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Cells["Mark"].Selected = marks.Contains(row.Cells["Mark"].Value);
            return grid;
        }

        [Fact]
        public void DashboardOpensModelessWithTreeGroupedByLevelFamilyTypeAndGridOfTheChosenNode()
        {
            try
            {
                var core = Start(Models.Open(Model), "CommandManageBimDataModless");
                Assert.Equal(Result.Succeeded, core.Result);
                var bidData = Dashboard.BidData;
                // Visible while not Modal means the dashboard was shown modeless and Start
                // returned without waiting for the form to close.
                Assert.True(Dashboard.Visible && !Dashboard.Modal);
                var root = bidData.TreeView.Nodes[0];
                // The root count covers all four instances of the model.
                Assert.Equal("Elements (4)", root.Text);
                Assert.Equal(new[] { "Level 1 (3)", "Level 2 (1)" }, Texts(root.Nodes));
                Assert.Equal(new[] { "Desk (2)", "Lamp (1)" }, Texts(root.Nodes[0].Nodes));
                // Desk 202 is of type B but sits on Level 2, so under Level 1 the Desk node has
                // only type A, with both of its instances.
                Assert.Equal(new[] { "A (2)" }, Texts(root.Nodes[0].Nodes[0].Nodes));

                // Selecting a tree node refills the grid with that node's elements, here desks 200
                // and 201 in that order.
                bidData.TreeView.SelectedNode = root.Nodes[0].Nodes[0].Nodes[0];
                var grid = bidData.dataGridView;
                Assert.Equal(new[] { "D1", "D2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Mark"].Value).ToArray());
                Assert.Equal("c", grid.Rows[0].Cells["Comments"].Value);
                Assert.Equal("Desk", grid.Rows[0].Cells["Family"].Value);
                // Comments shows up as a grid column and in the holder's selected parameters
                // because the Desk family declares it.
                Assert.Contains(bidData.BidDataHolder.SelectedParameters, p => p.Name == "Comments");
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void SelectedOnlyShowsTheSelectionAndAnEmptySelectionIsCancelled()
        {
            try
            {
                var uiApp = Models.Open(Model);
                var core = Start(uiApp, "CommandModifyOnlySelected");
                // With nothing selected, the command cancels, shows the warning and opens no
                // dashboard.
                Assert.Equal(Result.Cancelled, core.Result);
                Assert.Contains("The selection is empty. Please select elements first.", Dialogs.All);
                Assert.Null(FormUtilities.GetFormOpen(nameof(FormBidData)));

                uiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { new ElementId(200L), new ElementId(300L) });
                // The same UIApplication is reused, so the selection set on the line above is what
                // this command sees.
                Assert.Equal(Result.Succeeded, Start(uiApp, "CommandModifyOnlySelected").Result);
                Assert.Equal("Elements (2)", Dashboard.BidData.TreeView.Nodes[0].Text);
                // Both selected elements sit on Level 1, so its node holds one Desk and one Lamp.
                Assert.Equal(new[] { "Desk (1)", "Lamp (1)" }, Texts(Dashboard.BidData.TreeView.Nodes[0].Nodes[0].Nodes));
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void InsertBimElementsPlacesTheChosenTypeAtEachRowCopiesTheSelectedColumnsAndRefreshesTheGrid()
        {
            // A fresh folder per run keeps the library contents independent of earlier runs.
            var library = Path.Combine(Path.GetTempPath(), "minetra-lib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(library);
            File.WriteAllText(Path.Combine(library, "Sensor.rfa"), "<Family name=\"Sensor\" category=\"OST_GenericModel\">"
                + "<Param name=\"Mark\" storage=\"String\" builtin=\"ALL_MODEL_MARK\" /><Param name=\"Comments\" storage=\"String\" builtin=\"ALL_MODEL_INSTANCE_COMMENTS\" /><Type name=\"S1\" /></Family>");
            // Pointing the component library path at this folder makes the insert dialog offer
            // Sensor.rfa as a file entry after the loaded types.
            ConfigAppDomain.SetComponentLibaryPathDomain(library);
            try
            {
                var uiApp = Models.Open(Model);
                Start(uiApp, "CommandManageBimDataModless");
                var doc = uiApp.ActiveUIDocument.Document;
                var menuItem = Dashboard.BidData.GridContextMenu.Items["menuItemInsertElements"];
                Assert.Equal("Insert BIM Elements", menuItem.Text);

                // Rows of two categories: the warning, no dialog.
                SelectMarks("D1", "L1");
                // The click runs inside Dialogs.Run so that the warning about mixed categories is
                // captured; the insert dialog must not open.
                Dialogs.Run(menuItem.PerformClick);
                Assert.Contains("Elements of multiple categories are selected. Please select elements of one category.", Dialogs.All);
                Assert.Null(FormUtilities.GetFormOpen(nameof(FormElementsBidInsert)));

                // Only the Mark column is selected: Mark is copied, Comments is not. A second click
                // opens no second dialog.
                SelectMarks("D1", "D2");
                menuItem.PerformClick();
                // A second click while the dialog is open must reuse it; Assert.Single checks that
                // only one FormElementsBidInsert is open.
                menuItem.PerformClick();
                Assert.Single(Application.OpenForms.Cast<Form>(), f => f.Name == nameof(FormElementsBidInsert));
                var dialog = (FormElementsBidInsert)FormUtilities.GetFormOpen(nameof(FormElementsBidInsert));
                // Loaded types are listed as "Family : Type" and followed by the library file
                // names, so index 3 is the Sensor family file.
                Assert.Equal(new[] { "Desk : A", "Desk : B", "Lamp : L", "Sensor.rfa" }, dialog.ListTypes.Items.Cast<KeyValuePair<string, object>>().Select(x => x.Key).ToArray());
                dialog.ListTypes.SelectedIndex = 3;
                dialog.ButtonInsert.PerformClick();

                // Each pair links a source row element (RelatedElement) to the instance placed for
                // it (InsertedElement), in the order of the selected rows: 200, then 201.
                var pairs = dialog.InsertElements.InsertedElementData.Items;
                Assert.Equal(new long[] { 200, 201 }, pairs.Select(x => x.RelatedElement.Id.Value).ToArray());
                foreach (var pair in pairs)
                {
                    var inserted = (FamilyInstance)pair.InsertedElement;
                    Assert.Equal("Sensor", inserted.Symbol.FamilyName);
                    Assert.True(((LocationPoint)inserted.Location).Point.IsAlmostEqualTo(((LocationPoint)pair.RelatedElement.Location).Point));
                    // Desk 201 is rotated by 90, so this check shows that rotation is copied, not
                    // only the point.
                    Assert.Equal(((LocationPoint)pair.RelatedElement.Location).Rotation, ((LocationPoint)inserted.Location).Rotation, 6);
                    Assert.Equal(pair.RelatedElement.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString(), inserted.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString());
                    // Desk 200 has Comments "c", but that column was not selected, so the new
                    // instance must leave Comments empty.
                    Assert.True(string.IsNullOrEmpty(inserted.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).AsString()));
                    Assert.Equal(doc.GetElement(pair.RelatedElement.LevelId).Name, doc.GetElement(inserted.LevelId).Name);
                }
                // After the insert, the new instances become the document selection.
                Assert.Equal(pairs.Select(x => x.InsertedElement.Id), uiApp.ActiveUIDocument.Selection.GetElementIds());
                // Four original elements plus two inserted ones give 6. The grid also shows 6 rows
                // because SelectMarks left the root node selected and the grid was refreshed.
                Assert.Equal("Elements (6)", Dashboard.BidData.TreeView.Nodes[0].Text);
                Assert.Equal(6, Dashboard.BidData.dataGridView.Rows.Count);
                // The dashboard's dialog stays open; the loaded family now shows as a loaded type.
                Assert.Contains(dialog.ListTypes.Items.Cast<KeyValuePair<string, object>>(), x => x.Key == "Sensor : S1");
            }
            finally
            {
                // Restores the library path setting so later tests do not see this temporary
                // library.
                ConfigAppDomain.SetComponentLibaryPathDomain("");
                Dialogs.CloseAll();
            }
        }

        [Fact]
        public void InsertElementsExternalOpensOneDialogThatClosesAfterTheInsert()
        {
            try
            {
                var uiApp = Models.Open(Model);
                var doc = uiApp.ActiveUIDocument.Document;
                // Lamp 300, with Mark "L1", is the source element; its parameters become the
                // columns offered for copying, and only "Mark" is passed as selected.
                var infos = ElementInfoCS.GetElementInfos(new[] { doc.GetElement(new ElementId(300L)) });
                var parameters = ParameterInfo.CollectParameters(infos.Select(x => x.Element));
                Core.InsertElementsExternal(infos, parameters, new List<string> { "Mark" }, null, uiApp);
                // A second call while the dialog is open must not open another one.
                Core.InsertElementsExternal(infos, parameters, new List<string> { "Mark" }, null, uiApp);
                Assert.Single(Application.OpenForms.Cast<Form>(), f => f.Name == nameof(FormElementsBidInsert));
                var dialog = (FormElementsBidInsert)FormUtilities.GetFormOpen(nameof(FormElementsBidInsert));
                // Index 1 is "Desk : B"; the Single assertion below confirms the type that was
                // placed.
                dialog.ListTypes.SelectedIndex = 1;
                dialog.ButtonInsert.PerformClick();

                // Unlike the dashboard's dialog, the one opened by InsertElementsExternal closes
                // after the insert.
                Assert.Null(FormUtilities.GetFormOpen(nameof(FormElementsBidInsert)));
                var desk = (FamilyInstance)dialog.InsertElements.InsertedElementData.Items.Single().InsertedElement;
                Assert.Equal("B", desk.Symbol.Name);
                // The lamp's Mark is copied onto the new desk.
                Assert.Equal("L1", desk.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString());
            }
            finally { Dialogs.CloseAll(); }
        }
    }
}
