/*
 * Runs the totals analysis from start to finish on a model with three walls and one desk. Each
 * test first resets the saved parameter choice and grouping, then opens the model with a
 * selection. It starts the command inside Dialogs.Run, which closes or answers the modal prompts,
 * and then reads the tree, grid, toolbar and configuration controller of the non-modal result
 * window. State saved on disk links the runs: a configuration, parameter order, Total flag or sort
 * made in one run is checked again after Dialogs.CloseAll and a fresh start. The schedule tests
 * create and update a ViewSchedule from a selected grid cell and find it again by the active
 * configuration's UID.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.BimTree;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BID;
using MineTra.Revit.Extentions.BID.AnalyzeQuantities;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Migrate2013.Schedules;
using MineTra.Revit.Extentions.Utilities;
using MineTra.StorageClasses;
using MineTra.Utilities.AppDomainUtils;
using MineTra.Utilities.SerializationUtils;
using Xunit;

namespace MineTra.Tests
{
    /// <summary>Analyse totals, its parameter choice and configurations, "Create and update schedules".</summary>
    public class TotalsTests
    {
        /// <summary>
        /// Walls 200 and 201 share type Generic 200 (id 50) and are 10 and 5 long from their end
        /// points. Wall 202 is Generic 300 (id 51) and is 20 long. All three Comments values
        /// differ. The desk is the only element that is not a wall, which gives the category prompt
        /// its second entry.
        /// </summary>
        internal const string Model = "<Model title=\"T\" units=\"METRIC\"><Level id=\"10\" name=\"Level 1\" elevation=\"0\" />"
            + "<Family name=\"Basic Wall\" category=\"OST_Walls\" system=\"true\">"
            + "<Param name=\"Comments\" storage=\"String\" builtin=\"ALL_MODEL_INSTANCE_COMMENTS\" /><Type id=\"50\" name=\"Generic 200\" /><Type id=\"51\" name=\"Generic 300\" /></Family>"
            + "<Wall id=\"200\" type=\"Basic Wall:Generic 200\" level=\"Level 1\" x1=\"0\" y1=\"0\" x2=\"10\" y2=\"0\"><Param name=\"Comments\" value=\"a\" /></Wall>"
            + "<Wall id=\"201\" type=\"Basic Wall:Generic 200\" level=\"Level 1\" x1=\"0\" y1=\"5\" x2=\"5\" y2=\"5\"><Param name=\"Comments\" value=\"b\" /></Wall>"
            + "<Wall id=\"202\" type=\"Basic Wall:Generic 300\" level=\"Level 1\" x1=\"0\" y1=\"9\" x2=\"20\" y2=\"9\"><Param name=\"Comments\" value=\"c\" /></Wall>"
            + "<Family name=\"Desk\" category=\"OST_Furniture\"><Type name=\"A\" /></Family><Instance id=\"300\" type=\"Desk:A\" level=\"Level 1\" x=\"1\" y=\"1\" /></Model>";

        /// <summary>
        /// Both values are set on every call, before the path is resolved, so the lookup sees them
        /// whichever test runs first.
        /// </summary>
        static string Path(string name)
        {
            ConfigAppDomain.SetValue("ApplicationData_ProductE1", MineTra.BimTree.Properties.Resources.ApplicationData_ProductE1);
            ConfigAppDomain.SetValue("ApplicationData_SubProductE1", MineTra.BimTree.Properties.Resources.ApplicationData_SubProductE1);
            return ApplicationData.GetFilePath(name);
        }

        /// <summary>Removes the saved choice and configurations; with names, saves that choice ("Total" on Length) grouped by Type.</summary>
        static void Settings(params string[] names)
        {
            // Deleting these files makes each test start with no saved parameter choice, grouping
            // or configuration, so one test's saved state does not carry into the next.
            foreach (var file in new[] { "spap_Walls.xml", "groupingap_spap_Walls.xml", "BID_APMC01.xml", "BID_APMC01\\_SFS.xml" })
                File.Delete(Path(file));
            // With no names only the deletion happens and the command uses its own defaults; the
            // second test relies on this and sees Family and Type.
            if (names.Length == 0)
                return;
            var total = new KeyValueList();
            total.SetItemValue("Total", "True");
            // Each name becomes a ParameterInfo in the order given, which is the column order;
            // only Length carries Total=True, and the others get an empty list.
            Serializer.SerializeXml(names.Select(x => new ParameterInfo { Name = x, KeyValueList = x == "Length" ? total : new KeyValueList() }).ToList(), Path("spap_Walls.xml"));
            // Grouping by Type gives the tree one child node per wall type and the grid one row
            // per type.
            Serializer.SerializeXml(new List<ParameterInfo> { new ParameterInfo { Name = "Type" } }, Path("groupingap_spap_Walls.xml"));
        }

        /// <summary>
        /// With no ids the selection is empty, and the command then prompts for categories.
        /// </summary>
        static UIApplication Open(params long[] selected)
        {
            var uiApp = Models.Open(Model);
            uiApp.ActiveUIDocument.Selection.SetElementIds(selected.Select(x => new ElementId(x)).ToList());
            return uiApp;
        }

        static Result Start(UIApplication uiApp, System.Func<Form, bool> answer = null)
        {
            var core = new Core { uiApp = uiApp, action = "CommandAnalyseTotals", TransactionName = "x" };
            // StartProtected runs inside Dialogs.Run, so any modal prompt it raises is closed, or
            // handled by answer, instead of blocking the test.
            Dialogs.Run(core.StartProtected, answer);
            return core.Result;
        }

        /// <summary>
        /// The window is looked up among the open forms on every access, so it yields null after
        /// Dialogs.CloseAll or a cancelled start, as the first test asserts.
        /// </summary>
        static FormAnalyseQuantities1 Window => (FormAnalyseQuantities1)FormUtilities.GetFormOpen(nameof(FormAnalyseQuantities1));

        /// <summary>
        /// Returns one array per grid row, holding the named cells' values in the order the columns
        /// are given, so an assert can compare a whole table.
        /// </summary>
        static object[][] Rows(DataGridView grid, params string[] columns) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => columns.Select(c => r.Cells[c].Value).ToArray()).ToArray();

        /// <summary>
        /// Searches all descendants; Single throws when the name matches no control or more than
        /// one, so a renamed control fails the test at once.
        /// </summary>
        static T Control<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        [Fact]
        public void SelectedWallsShowOneRowPerTypeWithQuantityAndTotals_NoSelectionPromptsAndCancelCancels()
        {
            try
            {
                Settings("Family", "Type", "Length", "Comments");
                Assert.Equal(Result.Succeeded, Start(Open(200, 201, 202)));
                // The window stays open after Start returns because it is not modal, and the timer
                // closes only modal forms.
                Assert.False(Window.Modal);
                var browser = (ElementBrowserAQ1)Window.ElementBrowser;
                // The single root of the tree counts every selected element.
                Assert.Equal(new[] { "Elements (3)" }, browser.bidBrowser.TreeView.Nodes.Cast<TreeNode>().Select(x => x.Text));
                // Generic 200 counts 2 walls with Length 10 + 5 = 15, shown as 4572.0 (15 ×
                // 304.8), and its comments a and b merge into Varies. Generic 300 has one wall, 20
                // × 304.8 = 6096.0, and keeps its own comment c.
                Assert.Equal(new[] { new object[] { "Generic 200", 2, 4572.0, "Varies" }, new object[] { "Generic 300", 1, 6096.0, "c" } },
                    Rows(browser.bidBrowser.dataGridView, "Type", "res_Quantity", "Length", "Comments"));
                Dialogs.CloseAll();

                // With nothing selected the command asks for categories. With no answer the timer
                // closes the prompt, the command reports Cancelled and no window is left.
                var uiApp = Open();
                Assert.Equal(Result.Cancelled, Start(uiApp));
                Assert.Contains("Select categories", Dialogs.All);
                Assert.Null(Window);

                // Furniture sorts before Walls, so index 1 checks Walls. Setting DialogResult on
                // the modal form closes it, and returning true stops the timer from closing it
                // first.
                Assert.Equal(Result.Succeeded, Start(uiApp, form =>
                {
                    var list = Control<CheckedListBox>(form, "listCategories");
                    Assert.Equal(new[] { "Furniture", "Walls" }, list.Items.Cast<Category>().Select(x => x.Name));
                    list.SetItemChecked(1, true);
                    form.DialogResult = DialogResult.OK;
                    return true;
                }));
                // All three walls are collected once Walls is chosen, although none was selected.
                Assert.Equal(3, Window.ElementBrowser._allElements.Count);
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void ParameterChoiceWithTotalNamedConfigurationAndSortComeBackOnTheNextRun()
        {
            try
            {
                // With no saved choice the command falls back to Family and Type, as the next
                // assert shows.
                Settings();
                Start(Open(200, 201, 202));
                Assert.Equal(new[] { "Family", "Type" }, Window.ElementBrowser.SelectedParametersInfoList.Select(x => x.Name));
                var toolStrip = Window.ToolStrip;
                // Length is checked and selected so that Total applies to it. It is then
                // deselected so that buttonUp moves only Type, which goes above Family.
                Dialogs.Run(() => toolStrip.Items["buttonParameters"].PerformClick(), form =>
                {
                    var list = Control<ListView>(form, "listViewFields");
                    var length = list.Items.Cast<ListViewItem>().Single(x => x.Text == "Length");
                    length.Checked = true;
                    length.Selected = true;
                    Control<Button>(form, "buttonTotal").PerformClick();
                    length.Selected = false;
                    list.Items.Cast<ListViewItem>().Single(x => x.Text == "Type").Selected = true;
                    Control<Button>(form, "buttonUp").PerformClick();
                    Control<Button>(form, "buttonOK").PerformClick();
                    return true;
                });
                // Saving under a name makes this the active configuration that the next run
                // restores.
                Dialogs.Run(() => toolStrip.Items["buttonSaveConfiguration"].PerformClick(), form =>
                {
                    Control<TextBox>(form, "textBoxName").Text = "Wall totals";
                    Control<Button>(form, "buttonOK").PerformClick();
                    return true;
                });
                var grid = Window.ElementBrowser.bidBrowser.dataGridView;
                // A descending sort on Type puts Generic 300 first. The next run's Length order,
                // 6096.0 then 4572.0, shows that the sort came back.
                grid.Sort(grid.Columns["Type"], System.ComponentModel.ListSortDirection.Descending);
                Dialogs.CloseAll();

                // A fresh start reads back the saved order Type, Family, Length, the Total flag on
                // Length and the active configuration name, both in the controller and in the
                // toolbar box.
                Start(Open(200, 201, 202));
                var browser = Window.ElementBrowser;
                Assert.Equal(new[] { "Type", "Family", "Length" }, browser.SelectedParametersInfoList.Select(x => x.Name));
                Assert.True(browser.SelectedParametersInfoList[2].KeyValueList.GetItemValueAsBoolean("Total"));
                Assert.Equal(new[] { new object[] { 6096.0 }, new object[] { 4572.0 } }, Rows(browser.bidBrowser.dataGridView, "Length"));
                Assert.Equal("Wall totals", Window.FormMultiConfigurationController.GetActiveConfigurationName());
                Assert.Equal("Wall totals", ((ToolStripComboBox)Window.ToolStrip.Items["comboConfigurations"]).SelectedItem);
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void CreateAndUpdateSchedulesMakesTheConfigurationsScheduleThenUpdatesIt()
        {
            try
            {
                Settings("Type", "Length", "Comments");
                var uiApp = Open(200, 201, 202);
                var doc = uiApp.ActiveUIDocument.Document;
                Start(uiApp);
                var browser = Window.ElementBrowser;
                var item = browser.bidBrowser.GridContextMenu.Items["menuItemCreateSchedule"];
                // Selects the tree node for one wall type under the root (0 for Generic 200, 1 for
                // Generic 300) and selects the Type cell of its first grid row. It then runs
                // Create and update schedules inside Dialogs.Run so that any message box is closed
                // and recorded.
                void CreateFor(int typeNode)
                {
                    browser.bidBrowser.TreeView.SelectedNode = browser.bidBrowser.TreeView.Nodes[0].Nodes[typeNode];
                    browser.bidBrowser.dataGridView.Rows[0].Cells["Type"].Selected = true;
                    Dialogs.Run(item.PerformClick);
                }

                // Before any configuration is saved, the command only shows the
                // no-saved-configuration message and creates no schedule.
                CreateFor(0);
                Assert.Contains(Ac.Mui.Localization.GetString("messageNoScheduleSavedConf"), Dialogs.All);
                Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)));

                // Saving through the controller gives the active configuration a UID, which the
                // schedule is then linked to.
                Window.FormMultiConfigurationController.SaveConfiguration("Wall totals", browser);
                CreateFor(0);
                var schedule = (ViewSchedule)new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Single();
                var uid = Window.FormMultiConfigurationController.GetActiveConfigurationUID();
                // The schedule is found again by that UID, which is what ties the configuration to
                // its schedule.
                Assert.Same(schedule, ScheduleInfoDataPersistance.GetScheduleByExtendedDataScheduleInfo(doc, uid));
                var definition = schedule.Definition;
                Assert.Equal("Wall totals", schedule.Name);
                Assert.Equal(new ElementId(BuiltInCategory.OST_Walls), definition.CategoryId);
                // The fields follow the parameter order Type, Length, Comments as built-in
                // parameters. Length, which is field 1, shows totals to match its Total flag.
                Assert.Equal(new[] { "ELEM_TYPE_PARAM", "CURVE_ELEM_LENGTH", "ALL_MODEL_INSTANCE_COMMENTS" },
                    Enumerable.Range(0, definition.GetFieldCount()).Select(i => ((BuiltInParameter)definition.GetField(i).ParameterId.Value).ToString()));
                Assert.Equal(ScheduleFieldDisplayType.Totals, definition.GetField(1).DisplayType);
                Assert.True(definition.ShowGrandTotal);
                // The single filter holds the type id of the selected row: 50 is Generic 200.
                Assert.Equal(1, definition.GetFilterCount());
                Assert.Equal(new ElementId(50L), definition.GetFilter(0).GetElementIdValue());

                // Running again for Generic 300 updates the same schedule instead of adding one:
                // its filter becomes 51 and the UID stays the same.
                CreateFor(1);
                Assert.Same(schedule, new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Single());
                Assert.Equal(new ElementId(51L), schedule.Definition.GetFilter(0).GetElementIdValue());
                Assert.Equal(uid, Window.FormMultiConfigurationController.GetActiveConfigurationUID());
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void CreateAndUpdateSchedulesForARowWithoutIdentityColumnsMakesTheSchedule()
        {
            try
            {
                // Neither Family nor Type is chosen, so the selected row has no identity column;
                // selecting its Comments cell must still create the schedule named after the
                // configuration.
                Settings("Length", "Comments");
                var uiApp = Open(200, 201);
                Start(uiApp);
                var browser = Window.ElementBrowser;
                Window.FormMultiConfigurationController.SaveConfiguration("Wall totals", browser);
                browser.bidBrowser.TreeView.SelectedNode = browser.bidBrowser.TreeView.Nodes[0].Nodes[0];
                browser.bidBrowser.dataGridView.Rows[0].Cells["Comments"].Selected = true;
                Dialogs.Run(browser.bidBrowser.GridContextMenu.Items["menuItemCreateSchedule"].PerformClick);
                var schedule = (ViewSchedule)new FilteredElementCollector(uiApp.ActiveUIDocument.Document).OfClass(typeof(ViewSchedule)).Single();
                Assert.Equal("Wall totals", schedule.Name);
            }
            finally { Dialogs.CloseAll(); }
        }

        static ToolStripComboBox Box => (ToolStripComboBox)Window.ToolStrip.Items["comboConfigurations"];

        /// <summary>
        /// Reads the live Total flag of Length in the configuration shown; Single throws if Length
        /// is not among the chosen parameters.
        /// </summary>
        static bool LengthTotal => Window.ElementBrowser.SelectedParametersInfoList.Single(x => x.Name == "Length").KeyValueList.GetItemValueAsBoolean("Total");

        /// <summary>Parameters...: flags Length "Total" or clears the flag, or unchecks a parameter; OK.</summary>
        static void ChooseParameters(string uncheck = null) => Dialogs.Run(() => Window.ToolStrip.Items["buttonParameters"].PerformClick(), form =>
        {
            var items = Control<ListView>(form, "listViewFields").Items.Cast<ListViewItem>();
            // With a name, that parameter is only unchecked. Otherwise Length is selected and
            // buttonTotal pressed, which flips its Total flag, as the test below relies on.
            if (uncheck != null)
                items.Single(x => x.Text == uncheck).Checked = false;
            else
            {
                items.Single(x => x.Text == "Length").Selected = true;
                Control<Button>(form, "buttonTotal").PerformClick();
            }
            Control<Button>(form, "buttonOK").PerformClick();
            return true;
        });

        static void SaveConfiguration(string name) => Dialogs.Run(() => Window.ToolStrip.Items["buttonSaveConfiguration"].PerformClick(), form =>
        {
            Control<TextBox>(form, "textBoxName").Text = name;
            Control<Button>(form, "buttonOK").PerformClick();
            return true;
        });

        [Fact]
        public void UnsavedTotalFlagsLeaveSavedConfigurationsAsTheyWereSaved()
        {
            try
            {
                // Settings stores Length with Total on, so 'Walls by type' is saved with the flag
                // on. The first ChooseParameters clears it before 'Walls by level' is saved.
                Settings("Family", "Type", "Length");
                Start(Open(200, 201, 202));
                SaveConfiguration("Walls by type");
                ChooseParameters();
                SaveConfiguration("Walls by level");
                // Switching back loads the saved flag, not the value last shown.
                Box.SelectedItem = "Walls by type";
                Assert.True(LengthTotal);
                // This clearing is never saved, so switching to 'Walls by level' and closing must
                // leave 'Walls by type' with its saved Total on.
                ChooseParameters();
                Box.SelectedItem = "Walls by level";
                Dialogs.CloseAll();

                // After reopening, Length's Total is off. Picking 'Walls by type' shows its saved
                // flag on, proving that the unsaved change was not written into it.
                Start(Open(200, 201, 202));
                Assert.False(LengthTotal);
                Box.SelectedItem = "Walls by type";
                Assert.True(LengthTotal);
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void OnOpenTheBoxNamesTheConfigurationShownAndItsScheduleGetsItsFields()
        {
            try
            {
                Settings("Type", "Length", "Comments");
                Start(Open(200, 201, 202));
                SaveConfiguration("Walls by type");
                // Comments is unchecked without saving, so the window is closed while showing a
                // choice that differs from its saved configuration.
                ChooseParameters("Comments");
                Dialogs.CloseAll();

                // On reopening, the box names 'Walls by type' and the parameters are its saved
                // three, Comments included, so the schedule built from it gets 3 fields.
                var uiApp = Open(200, 201, 202);
                Start(uiApp);
                Assert.Equal("Walls by type", Box.SelectedItem);
                var browser = Window.ElementBrowser;
                Assert.Equal(new[] { "Type", "Length", "Comments" }, browser.SelectedParametersInfoList.Select(x => x.Name));
                browser.bidBrowser.TreeView.SelectedNode = browser.bidBrowser.TreeView.Nodes[0].Nodes[0];
                browser.bidBrowser.dataGridView.Rows[0].Cells["Type"].Selected = true;
                Dialogs.Run(browser.bidBrowser.GridContextMenu.Items["menuItemCreateSchedule"].PerformClick);
                var schedule = (ViewSchedule)new FilteredElementCollector(uiApp.ActiveUIDocument.Document).OfClass(typeof(ViewSchedule)).Single();
                Assert.Equal("Walls by type", schedule.Name);
                Assert.Equal(3, schedule.Definition.GetFieldCount());
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void RowFilterStringsAndSchedulesFoundAgainByTheirUID()
        {
            // Single quotes in text are doubled and the value is quoted, numbers stay unquoted,
            // and null becomes IS NULL, all in DataView row filter syntax.
            Assert.Equal("[Type] = 'O''Neil'", DataSetUtilities.GetString4RowFilter("Type", "O'Neil"));
            Assert.Equal("[Length] = 1.5", DataSetUtilities.GetString4RowFilter("Length", 1.5));
            Assert.Equal("[res_Quantity] IS NULL", DataSetUtilities.GetString4RowFilter("res_Quantity", null));
            // The null tag in the list is skipped, leaving the single Type=A pair.
            Assert.Equal("Type=A", DataSetUtilities.GetKeyValueList4RowFilter(new List<BidBrowserTreeViewTag> { new BidBrowserTreeViewTag("Type", "A"), null }).Single().ToString());

            var doc = Models.Open(Model).ActiveUIDocument.Document;
            var manager = new ScheduleManager();
            var first = manager.CreateShedule(doc, new ElementId(BuiltInCategory.OST_Walls), new List<ElementId>(), new List<ElementAndParameter>(), "A", true);
            // A second schedule with no category is created so that the UID lookup has to pick out
            // the tagged one.
            manager.CreateShedule(doc, ElementId.InvalidElementId, new List<ElementId>(), new List<ElementAndParameter>(), "B", true);
            new ScheduleInfo("g1").PersistOn(first);
            // PersistOn stores the UID on the schedule, and the lookup returns that same schedule;
            // a UID that was never stored finds no schedule.
            Assert.Same(first, ScheduleInfoDataPersistance.GetScheduleByExtendedDataScheduleInfo(doc, "g1"));
            Assert.Null(ScheduleInfoDataPersistance.GetScheduleByExtendedDataScheduleInfo(doc, "g2"));
            Assert.Null(ScheduleInfoDataPersistance.GetScheduleByExtendedDataScheduleInfo(doc, ""));
        }
    }
}
