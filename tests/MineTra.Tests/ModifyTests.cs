/*
 * Drives the modify-elements window end to end against a model described in XML. Each test opens a
 * fresh model, starts the window through the protected command entry point, and works its grid and
 * context menu through the Select, Edit, Insert and Pick helpers. Select clears the grid selection
 * and raises the menu's Opening by reflection, so each item's Available and Enabled match the
 * chosen cells before a test clicks or inspects it. Results are read back from the document with
 * Value, except where a test checks what the grid shows. Most tests close leftover dialogs in
 * finally, so later tests start with no windows open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.BimTree;
using MineTra.BimTree.Applications;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BID;
using MineTra.Revit.Extentions.BIDGUI.UserControls;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using MineTra.Revit.Extentions.Common.Controls.SortMarkClasses;
using MineTra.Revit.Extentions.Migrate2013.Schedules;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Revit.Extentions.VB.InsertElements;
using Xunit;

namespace MineTra.Tests
{
    /// <summary>The modify-elements window and its context menu.</summary>
    public class ModifyTests
    {
        /// <summary>
        /// The tests rely on these ids and shapes. Grids A (x=0) and B (x=20) meet beam 300's ends
        /// along grid 1. Sprinkler 401 is turned 90 degrees and 400 is not. Area 500 has a 10 by 8
        /// loop and 501 has none. The wall type's Width is read-only. Panel Type is an ElementId
        /// parameter that starts at type 60.
        /// </summary>
        const string Model = @"<Model activeView=""Level 1"">
  <Level id=""10"" name=""Level 1"" elevation=""0"" />
  <Grid id=""20"" name=""A"" x1=""0"" y1=""-5"" x2=""0"" y2=""30"" />
  <Grid id=""21"" name=""B"" x1=""20"" y1=""-5"" x2=""20"" y2=""30"" />
  <Grid id=""22"" name=""1"" x1=""-5"" y1=""0"" x2=""30"" y2=""0"" />
  <View id=""30"" name=""Level 1"" type=""FloorPlan"" level=""Level 1"" />
  <View id=""31"" name=""Area Plan 1"" type=""AreaPlan"" level=""Level 1"" />
  <Family name=""Basic Wall"" category=""OST_Walls"" system=""true""><Param name=""Comments"" builtin=""ALL_MODEL_INSTANCE_COMMENTS"" /><Param name=""Unconnected Height"" storage=""Double"" spec=""length"" value=""10"" />
    <Type id=""40"" name=""Generic 200""><Param name=""Width"" storage=""Double"" spec=""length"" value=""0.656"" readonly=""true"" /></Type><Type id=""41"" name=""Generic 300"" /></Family>
  <Family name=""Beam"" category=""OST_StructuralFraming""><Param name=""Mark"" builtin=""ALL_MODEL_MARK"" /><Type id=""50"" name=""W10"" /></Family>
  <Family name=""Panel"" category=""OST_GenericModel""><Type id=""60"" name=""Panel A"" /><Type id=""61"" name=""Panel B"" /></Family>
  <Family name=""Sprinkler"" category=""OST_Sprinklers""><Param name=""Orientation"" /><Param name=""Panel Type"" storage=""ElementId"" value=""60"" /><Type id=""70"" name=""Pendent"" /></Family>
  <Wall id=""200"" type=""Basic Wall:Generic 200"" level=""Level 1"" x1=""0"" y1=""0"" x2=""20"" y2=""0"" />
  <Wall id=""201"" type=""Basic Wall:Generic 200"" level=""Level 1"" x1=""0"" y1=""10"" x2=""20"" y2=""10"" />
  <Instance id=""300"" type=""Beam:W10"" level=""Level 1"" x1=""0"" y1=""0"" x2=""20"" y2=""0"" />
  <Instance id=""400"" type=""Sprinkler:Pendent"" level=""Level 1"" x=""5"" y=""5"" z=""0"" />
  <Instance id=""401"" type=""Sprinkler:Pendent"" level=""Level 1"" x=""8"" y=""5"" z=""0"" rotation=""90"" />
  <Area id=""500"" name=""Office"" level=""Level 1""><Loop><Point x=""0"" y=""0"" /><Point x=""10"" y=""0"" /><Point x=""10"" y=""8"" /><Point x=""0"" y=""8"" /></Loop></Area>
  <Area id=""501"" name=""Store"" level=""Level 1"" />
</Model>";

        /// <summary>Opens the window behind the licence check (selection ids, else the prompt answered with Walls)
        /// and shows the columns Family, Comments, Orientation, Panel Type, Unconnected Height, Width, Area.</summary>
        static MODIFY2_TEST Open(UIApplication uiApp, params long[] selected)
        {
            // With no ids the selection is empty, so the window asks for categories instead of
            // listing the selected elements.
            uiApp.ActiveUIDocument.Selection.SetElementIds(selected.Select(Id).ToList());
            // Pick("Walls") answers the category prompt when no selection was given; otherwise the
            // window lists the selected elements directly.
            Dialogs.Run(new Core { uiApp = uiApp, action = "CommandModifyElementsManyModless", TransactionName = "x" }.StartProtected, Pick("Walls"));
            // The window is modeless and is still open after StartProtected returns, so it is
            // looked up by its type name.
            var form = (MODIFY2_TEST)FormUtilities.GetFormOpen(nameof(MODIFY2_TEST));
            var browser = form.ElementBrowser;
            // Columns are named after parameters, so keeping only these seven gives Select and
            // Edit fixed column names; the grouping parameters are passed back unchanged.
            browser.SetParameters(browser.allParameters.Where(p => new[] { "Family", "Comments", "Orientation", "Panel Type", "Unconnected Height", "Width", "Area" }.Contains(p.Name)).ToList(), browser.groupingParameters.Values.ToList());
            return form;
        }

        /// <summary>Answers a list dialog (category prompt or pick dialog) with the item whose text is name.</summary>
        static Func<Form, bool> Pick(string name) => form =>
        {
            // CheckedListBox derives from ListBox, so both kinds of list match. First throws when
            // no item has the text, which fails the test instead of answering with the wrong item.
            var list = All(form).OfType<ListBox>().First();
            var index = Enumerable.Range(0, list.Items.Count).First(i => list.GetItemText(list.Items[i]) == name);
            // A checked list needs the item ticked, while a plain list needs it selected.
            if (list is CheckedListBox checkedList) checkedList.SetItemChecked(index, true); else list.SelectedIndex = index;
            form.DialogResult = DialogResult.OK;
            return true;
        };

        /// <summary>
        /// Returns every control depth first, each child followed by all its descendants, so lists
        /// nested inside panels are found.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>Selects the cells of column in the rows of the elements ids, then raises the menu's Opening.</summary>
        static ContextMenuStrip Select(MODIFY2_TEST form, string column, params long[] ids)
        {
            // Rows are matched by the element id in the element column, not by index, because the
            // grid decides the row order.
            var grid = form.ElementBrowser.bidBrowser.dataGridView;
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                if (ids.Contains(((ElementInfoCS)row.Cells[UcBidData.ElementColumnName].Value).Id.Value))
                    row.Cells[column].Selected = true;
            var menu = form.ElementBrowser.bidBrowser.GridContextMenu;
            // OnOpening is protected. Invoking it runs the menu's Opening handlers without showing
            // the menu, which is what recomputes each item's state for the selected cells.
            typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { new CancelEventArgs() });
            return menu;
        }

        /// <summary>Types text into the cell of column in the row of the element id and ends the edit.</summary>
        static void Edit(MODIFY2_TEST form, string column, long id, string text)
        {
            var grid = form.ElementBrowser.bidBrowser.dataGridView;
            Select(form, column, id);
            // With one id and one column, Select leaves exactly one cell selected; making it
            // current lets BeginEdit open that cell.
            grid.CurrentCell = grid.SelectedCells[0];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // EndEdit commits the typed text through the grid's own handlers, and DoEvents
            // processes queued messages before the caller asserts.
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>Inserts the family type named type at the rows of the elements ids (cells of column) through the menu and the insert dialog.</summary>
        static void Insert(MODIFY2_TEST form, string column, string type, params long[] ids)
        {
            // The insert dialog is modeless, so it is found open after the click.
            Select(form, column, ids).Items["menuItemInsertElements"].PerformClick();
            var insert = (FormElementsBidInsert)FormUtilities.GetFormOpen(nameof(FormElementsBidInsert));
            // Callers pass type names in the form "Family : Type", matched exactly.
            insert.ListTypes.SelectedIndex = insert.ListTypes.FindStringExact(type);
            insert.ButtonInsert.PerformClick();
        }

        static ElementId Id(long id) => new ElementId(id);

        /// <summary>
        /// AsValueString gives the display text, so an ElementId parameter reads as its type name,
        /// for example "Panel B".
        /// </summary>
        static string Value(Document doc, long id, string name) => doc.GetElement(Id(id)).LookupParameter(name).AsValueString();

        [Fact]
        public void Window_OpensForPromptedCategories_EditsCells_AndChangesType()
        {
            // Each test opens its own model, so an edit in one test never shows up in another.
            var uiApp = Models.Open(Model);
            var doc = uiApp.ActiveUIDocument.Document;
            try
            {
                // With no selection, the prompt answered with Walls lists walls 200 and 201 only,
                // which makes two rows.
                var form = Open(uiApp);
                var grid = form.ElementBrowser.bidBrowser.dataGridView;
                Assert.Equal(2, grid.Rows.Count);

                Edit(form, "Comments", 201, "checked");
                Assert.Equal("checked", Value(doc, 201, "Comments"));
                // The edit reaches only the element of the edited row.
                Assert.Equal("", Value(doc, 200, "Comments"));

                // Both wall rows are selected, and the change-type dialog is answered with Generic
                // 300, whose id in the model is 41.
                Dialogs.Run(Select(form, "Family", 200, 201).Items["menuItemChangeType"].PerformClick, Pick("Generic 300"));
                Assert.All(new[] { 200L, 201L }, id => Assert.Equal(41L, doc.GetElement(Id(id)).GetTypeId().Value));
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void Menu_ItemsWorkOnTheSelectedRows()
        {
            var uiApp = Models.Open(Model);
            var doc = uiApp.ActiveUIDocument.Document;
            try
            {
                // Selects a wall, the beam, both sprinklers and area 500, so each menu item below
                // can be tried against a suitable row.
                var form = Open(uiApp, 200, 300, 400, 401, 500);

                // A line already lies along the area's first segment; two redraws leave one line per segment.
                using (var t = new Transaction(doc, "line"))
                {
                    t.Start();
                    // The line is drawn in area plan 31 and runs from (0,0) to (10,0), the first
                    // side of area 500's loop.
                    doc.Create.NewAreaBoundaryLine(SketchPlane.Create(doc, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, 0))), Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)), (ViewPlan)doc.GetElement(Id(31)));
                    t.Commit();
                }
                var menu = Select(form, "Family", 500);
                Assert.True(menu.Items["menuItemDrawAreaBoundaries"].Available);
                menu.Items["menuItemDrawAreaBoundaries"].PerformClick();
                menu.Items["menuItemDrawAreaBoundaries"].PerformClick();
                // Four is the number of sides in area 500's loop.
                Assert.Equal(4, new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_AreaSchemeLines).GetElementCount());
                // Adding a wall row to the area row makes the item unavailable.
                Assert.False(Select(form, "Family", 500, 200).Items["menuItemDrawAreaBoundaries"].Available);

                Select(form, "Family", 300).Items["menuItemSetFramingLocationMark"].PerformClick();
                // The expected mark names grid A at the beam's start (x=0) and grid B at its end
                // (x=20).
                Assert.Equal("A-B", Value(doc, 300, "Mark"));

                menu = Select(form, "Orientation", 400, 401);
                // The availability check is made on the configurable item, while the click below
                // uses the plain calculate item.
                Assert.True(menu.Items["menuItemCalculateOrientationConf"].Available);
                menu.Items["menuItemCalculateOrientation"].PerformClick();
                // Sprinkler 400 is not rotated and reads N; 401 is turned 90 degrees and reads W.
                Assert.Equal("N", Value(doc, 400, "Orientation"));
                Assert.Equal("W", Value(doc, 401, "Orientation"));
                // A wall row leaves the orientation items unavailable.
                Assert.False(Select(form, "Family", 200).Items["menuItemCalculateOrientationConf"].Available);

                // Replacing a nested type is enabled only when the selected cells are in an
                // ElementId column such as Panel Type, not in Family.
                Assert.False(Select(form, "Family", 400, 401).Items["menuItemReplaceNestedType"].Enabled);
                menu = Select(form, "Panel Type", 400, 401);
                Assert.True(menu.Items["menuItemReplaceNestedType"].Enabled);
                // The pick dialog lists types as "Family: Type".
                Dialogs.Run(menu.Items["menuItemReplaceNestedType"].PerformClick, Pick("Panel: Panel B"));
                Assert.Equal("Panel B", Value(doc, 401, "Panel Type"));
                Application.DoEvents();
                Select(form, "Panel Type", 400);
                var grid = form.ElementBrowser.bidBrowser.dataGridView;
                grid.CurrentCell = grid.SelectedCells[0];
                // Starting an edit on an ElementId cell opens the pick dialog rather than a text
                // box, and the pick is written to the element.
                Dialogs.Run(() => grid.BeginEdit(true), Pick("Panel: Panel A"));
                Assert.Equal("Panel A", Value(doc, 400, "Panel Type"));

                // Saving the column setup under "Sprinklers" is what gives the schedule its name
                // below.
                form.FormMultiConfigurationController.SaveConfiguration("Sprinklers", form.ElementBrowser);
                Select(form, "Family", 400).Items["menuItemCreateSchedule"].PerformClick();
                // A second click still leaves a single schedule, so creating again does not add
                // another.
                Select(form, "Family", 400).Items["menuItemCreateSchedule"].PerformClick();
                var schedule = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Single();
                Assert.Equal("Sprinklers", schedule.Name);
                // The schedule is tied to the active configuration's identifier, and can be found
                // again through it.
                Assert.Same(schedule, ScheduleInfoDataPersistance.GetScheduleByExtendedDataScheduleInfo(doc, form.FormMultiConfigurationController.GetActiveConfigurationUID()));

                // Rows from two categories make the insert command show a message instead of the
                // dialog.
                Dialogs.Run(Select(form, "Family", 200, 400).Items["menuItemInsertElements"].PerformClick);
                Assert.Contains("multiple categories", Dialogs.All);
                // One Panel A is placed per selected row, which is why two generic-model instances
                // are expected.
                Insert(form, "Family", "Panel : Panel A", 400, 401);
                Assert.Equal(2, new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).OfCategory(BuiltInCategory.OST_GenericModel).GetElementCount());
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void Window_IsCaptionedWithTheCommandName()
        {
            // The caption comes from the TransactionName given to Core.
            try { Assert.Equal("x", Open(Models.Open(Model), 200).Text); }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void Grid_RefusedEdits_ShowTheModelsValue()
        {
            var uiApp = Models.Open(Model);
            var doc = uiApp.ActiveUIDocument.Document;
            try
            {
                var form = Open(uiApp, 200);
                // "abc" is not a length, and Width belongs to the wall type and is read-only, so
                // both edits are refused.
                Edit(form, "Unconnected Height", 200, "abc");
                Edit(form, "Width", 200, "1");
                var row = form.ElementBrowser.bidBrowser.dataGridView.Rows[0];
                // Refused cells go back to the model's display text; Width is read from type 40.
                Assert.Equal(Value(doc, 200, "Unconnected Height"), row.Cells["Unconnected Height"].Value);
                Assert.Equal(Value(doc, 40, "Width"), row.Cells["Width"].Value);
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void Insert_ShowsTheInsertedInstancesOfTheWindowsCategories()
        {
            try
            {
                var form = Open(Models.Open(Model), 400, 401);
                // A sprinkler is in the window's category and so adds a row; a Generic Models
                // panel is not, so two elements plus one makes three.
                Insert(form, "Family", "Sprinkler : Pendent", 400);
                Insert(form, "Family", "Panel : Panel A", 401);
                Assert.Equal("Elements (3)", form.ElementBrowser.bidBrowser.TreeView.Nodes[0].Text);
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void Insert_AtAreas_PlacesAtTheirPoint_AndSkipsElementsWithoutLocation()
        {
            var uiApp = Models.Open(Model);
            var doc = uiApp.ActiveUIDocument.Document;
            try
            {
                // The panel lands at (5,4), the middle of area 500's 10 by 8 loop. Area 501 has no
                // loop and no placement point, so only one panel is made.
                Insert(Open(uiApp, 500, 501), "Area", "Panel : Panel A", 500, 501);
                var panel = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).OfCategory(BuiltInCategory.OST_GenericModel).Single();
                Assert.True(((LocationPoint)panel.Location).Point.IsAlmostEqualTo(new XYZ(5, 4, 0)));
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void Window_RefreshesAfterModelChanges_ClosesItsInsertDialog_AndShutdownUnregistersTheUpdater()
        {
            var uiApp = Models.Open(Model);
            var doc = uiApp.ActiveUIDocument.Document;
            try
            {
                var form = Open(uiApp, 200, 201);
                // Opening the window registers a model updater under a fixed identifier for the
                // active add-in.
                var updater = new UpdaterId(uiApp.ActiveAddInId, ModifyModlessTriger.UpdaterGuid);
                Assert.True(UpdaterRegistry.IsUpdaterRegistered(updater));

                // A change made outside the window, in its own transaction.
                using (var t = new Transaction(doc, "edit"))
                {
                    t.Start();
                    doc.GetElement(Id(200)).LookupParameter("Comments").Set("outside");
                    t.Commit();
                }
                // DoEvents lets the window's refresh run before the grid is read.
                Application.DoEvents();
                var grid = form.ElementBrowser.bidBrowser.dataGridView;
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Comments"].Value == "outside");

                Select(form, "Family", 200).Items["menuItemInsertElements"].PerformClick();
                Assert.NotNull(FormUtilities.GetFormOpen(nameof(FormElementsBidInsert)));
                // Closing the window also closes the insert dialog it opened.
                form.Close();
                Assert.Null(FormUtilities.GetFormOpen(nameof(FormElementsBidInsert)));

                // Shutdown with a new add-in id still unregisters the updater.
                Assert.Equal(Result.Succeeded, new StartUp().OnShutdown(new UIControlledApplication(uiApp.Application, new AddInId(Guid.NewGuid()))));
                Assert.False(UpdaterRegistry.IsUpdaterRegistered(updater));
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void Rules_Orientation_GridColumn_TextParameters_Areas_AndCancelledPrompt()
        {
            var uiApp = Models.Open(Model);
            var doc = uiApp.ActiveUIDocument.Document;
            var sprinkler = doc.GetElement(Id(401));
            using (var t = new Transaction(doc, "t"))
            {
                t.Start();
                // With four directions and north turned 90 degrees the rotated sprinkler reads S;
                // with hand orientation and north at 45 degrees it reads NW.
                OrientationServices.CalculateElementOrientation(sprinkler, new CalculateOrientationConfig { Directions = 4, NorthAngle = 90 }, "Orientation");
                Assert.Equal("S", sprinkler.LookupParameter("Orientation").AsString());
                OrientationServices.CalculateElementOrientation(sprinkler, new CalculateOrientationConfig { UseHandOrientation = true, NorthAngle = 45 }, "Orientation");
                Assert.Equal("NW", sprinkler.LookupParameter("Orientation").AsString());
                // A wall has no area boundary to draw, so the area manager reports Failed.
                Assert.Equal(Result.Failed, new AreaManager(doc).DrawAreaBoundaryCurves(new[] { doc.GetElement(Id(200)) }.ToList()));
                // Rolling back keeps the model as loaded for the checks below.
                t.RollBack();
            }

            // A standalone grid that copies the window's layout: an element column, then two text
            // columns, with rows for sprinklers 400 and 401 and wall 200.
            var grid = new DataGridView();
            grid.Columns.Add(UcBidData.ElementColumnName, "");
            grid.Columns.Add("Orientation", "");
            grid.Columns.Add("Comments", "");
            foreach (var id in new[] { 400L, 401L, 200L })
                grid.Rows.Add(new ElementInfoCS(doc.GetElement(Id(id))), "", "");
            // Read selects the given cells and passes them to the mark reader. It is true only
            // when the reader accepts them and reports two sprinklers sharing the Orientation
            // column.
            bool Read(params (int row, string column)[] cells)
            {
                grid.ClearSelection();
                foreach (var (row, column) in cells) grid[column, row].Selected = true;
                bool shared = true; Category cat = null; string name = null; List<Element> elements = null;
                return CopyHostElementMarkCommand.CopyHostElementMarkGetDataFromDataGridREFACTORED(ref shared, ref cat, ref name, ref elements, ref grid, doc, StorageType.String)
                    && !shared && cat.Name == "Sprinklers" && name == "Orientation" && elements.Count == 2;
            }
            // Same column in two sprinkler rows is accepted; mixing columns, or adding the wall
            // row, is refused.
            Assert.True(Read((0, "Orientation"), (1, "Orientation")));
            Assert.False(Read((0, "Orientation"), (1, "Comments")));
            Assert.False(Read((0, "Orientation"), (2, "Orientation")));

            var offered = "";
            // The picker lists only the sprinkler's text parameters, so Orientation is offered
            // alone and Panel Type, an ElementId, is not.
            var picked = Dialogs.Run(() => InstaceTextParametersGetter.GetParameter(doc, sprinkler.Category, "", SpecTypeId.String.Text), form =>
            {
                offered = string.Join(",", All(form).OfType<ListBox>().Single().Items.Cast<string>());
                return Pick("Orientation")(form);
            });
            Assert.Equal(("Orientation", "Orientation"), (offered, picked));
            // With no answer given, the picker returns an empty name.
            Assert.Equal("", Dialogs.Run(() => InstaceTextParametersGetter.GetParameter(doc, sprinkler.Category, "", SpecTypeId.String.Text)));
            // Orientation is a text parameter, so nested type replacement is not available for it.
            Assert.False(ReplaceNestedTypeCommand.IsAvailable(new[] { sprinkler }.ToList(), "Orientation"));

            // Nothing is selected and the category prompt is left unanswered, so the command ends
            // Cancelled without opening the window.
            var core = new Core { uiApp = uiApp, action = "CommandModifyElementsManyModless", TransactionName = "x" };
            Dialogs.Run(core.StartProtected);
            Assert.Equal(Result.Cancelled, core.Result);
            Assert.Null(FormUtilities.GetFormOpen(nameof(MODIFY2_TEST)));
        }
    }
}
