/*
 * Checks the smaller library pieces one at a time against fixed expectations: the docked menu
 * layout, the Help, Update and About commands, the line comparer, element providers, tree view
 * models, localization extensions, color conversion, app-domain configuration and file storage,
 * inserted-element pairs and themes. Run executes an IExternalCommand against a fresh model built
 * from the Model string. Opened puts a recording script ahead of the desktop link opener on the
 * PATH, so commands that open a web page can be checked without a browser. Tests that change
 * process-wide state (component parameters, app-domain values, language, PATH, a static URL)
 * restore it in finally, so later tests start from the same state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Ac.Products;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.BimCore.Enums;
using MineTra.BimCore.Services.ElementProviders;
using MineTra.BimTree;
using MineTra.BimTree.Commands;
using MineTra.BimTree.Menu;
using MineTra.BimTreeCore.Models.Tree;
using MineTra.ElementExtentions.StorageClasses;
using MineTra.ElementExtentions.StorageClasses.CNC.DataClasses;
using MineTra.Geometry;
using MineTra.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using MineTra.IFCExtentions.Converters;
using MineTra.Revit.Extentions.Common.Controls;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;
using MineTra.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using MineTra.SmartBrowser.Mui;
using MineTra.Utilities.AppDomainUtils;
using MineTra.Utilities.ColorUtilities;
using MineTra.Wpf.Extensions.Enums;
using MineTra.Wpf.Styles;
using Xunit;

namespace MineTra.Tests
{
    /// <summary>The docked menu, Help, About, Update, and the library calls of the other assemblies.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// The model has one level, two system walls (200 running along x, 201 along y) and one
        /// desk instance, 300. It serves the provider test and the InsertedElementData test.
        /// </summary>
        const string Model = "<Model><Level id=\"10\" name=\"L1\" elevation=\"0\" />"
            + "<Family name=\"Desk\" category=\"OST_Furniture\"><Type name=\"A\" /></Family>"
            + "<Family name=\"Wall\" category=\"OST_Walls\" system=\"true\"><Type name=\"G\" /></Family>"
            + "<Wall id=\"200\" type=\"Wall:G\" level=\"L1\" x1=\"0\" y1=\"0\" x2=\"30\" y2=\"0\" />"
            + "<Wall id=\"201\" type=\"Wall:G\" level=\"L1\" x1=\"0\" y1=\"0\" x2=\"0\" y2=\"9\" />"
            + "<Instance id=\"300\" type=\"Desk:A\" level=\"L1\" x=\"5\" y=\"5\" z=\"0\" /></Model>";

        /// <summary>
        /// The four members cover each localization case: a known code, an unknown code with its
        /// own default, an unknown code with an empty default, and no attribute at all. The
        /// extension test expects, in order, the translation, "Own default", the member name
        /// "NoDefault" (the empty default falls back to the name), and "Plain".
        /// </summary>
        enum Sample
        {
            [Localized("labelIFCVersionDefault", "Default")] Translated,
            [Localized("noSuchCode", "Own default")] Untranslated,
            [Localized("noSuchCode", "")] NoDefault,
            Plain
        }

        /// <summary>
        /// Each call opens a new model, so commands do not share document state. The message and
        /// element set are empty because only the Result is checked.
        /// </summary>
        static Result Run(IExternalCommand command)
        {
            string message = "";
            return command.Execute(new ExternalCommandData(Models.Open(Model)), ref message, new ElementSet());
        }

        /// <summary>Runs a command with a recording "xdg-open" (the desktop's link opener) first on the PATH.</summary>
        static string Opened(IExternalCommand command)
        {
            // A unique folder per call keeps the recorded argument of one command apart from that
            // of another.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "minetra-" + Guid.NewGuid().ToString("N"))).FullName;
            // The script writes its argument to "o" and only then renames it to "opened". This way
            // the polling loop never reads a half-written file.
            File.WriteAllText(folder + "/xdg-open", "#!/bin/sh\ncd \"" + folder + "\" && echo \"$1\" > o && mv o opened\n");
            // The chmod call makes the script executable; without that, the PATH lookup would skip
            // it.
            System.Diagnostics.Process.Start("chmod", "+x " + folder + "/xdg-open").WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepending the folder makes this script win over any system xdg-open.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                Assert.Equal(Result.Succeeded, Run(command));
                // The opener may be started without waiting, so the loop polls up to 100 × 50 ms,
                // which is 5 seconds, for the file to appear.
                for (int i = 0; i < 100 && !File.Exists(folder + "/opened"); i++)
                    System.Threading.Thread.Sleep(50);
                // Trim drops the newline that echo appends.
                return File.ReadAllText(folder + "/opened").Trim();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DockedMenu_HasTheMainAndTheHelpGroup_ItemsInTheWrittenOrder()
        {
            var menu = new DocableAppLauncher().CreateDocableAplicationMenus(Models.Open(Model));

            // Exactly two groups are expected: the main group first, then Help.
            Assert.Equal(new[] { "Modify Parameters on Revit Elements", "Help" }, menu.MenuGroups.Select(g => g.Definition.Text));
            var main = menu.MenuGroups[0].MenuItems;
            var help = menu.MenuGroups[1].MenuItems;
            // Class names are full type names, in menu order: the main group's items followed by
            // the Help group's.
            Assert.Equal(new[] { typeof(CommandManageBimDataModless), typeof(CommandModifyOnlySelected), typeof(CommandAnalyseQuantities),
                typeof(CommandAnalyseTotals), typeof(cEHelp), typeof(commandAbout) }.Select(t => t.FullName), main.Concat(help).Select(i => i.ClassName));
            Assert.Equal(new[] { "BIM Tree", "Open BIM Dashboard", "Analyse quantities", "Analyse totals", "Getting Started", "About" },
                main.Concat(help).Select(i => i.Text));
            // Only the first main item carries a large image and no small one; every other item
            // must have a small image.
            Assert.True(main[0].LargeImage != null && main[0].Image == null);
            Assert.All(main.Skip(1).Concat(help), i => Assert.NotNull(i.Image));
        }

        /// <summary>
        /// Help's URL precedence, from weakest to strongest: the fixed page, then the component's
        /// EHelpUrl parameter, then the app-domain value keyed by AppGuid plus "HelpUrl". Each
        /// source is added in turn and removed again in finally.
        /// </summary>
        [Fact]
        public void Help_OpensTheAppDomainAddress_ElseTheComponentsEHelpUrl_ElseTheFixedPage()
        {
            var parameters = CurrentComponent.Component.Parameters;
            var domainKey = parameters.GetValue("AppGuid") + "HelpUrl";
            var eHelp = new PackageParameter { Key = "EHelpUrl", Value = "http://help.example/component" };
            try
            {
                Assert.Equal("http://www.vendor.example/products/bim-solutions/bim-tree-manager/e-help/", Opened(new cEHelp()));
                parameters.Add(eHelp);
                // GetHelpURL is checked directly here; the full command with its opener is
                // exercised for the first and last cases.
                Assert.Equal("http://help.example/component", cEHelp.GetHelpURL());
                ConfigAppDomain.SetValue(domainKey, "http://help.example/domain");
                Assert.Equal("http://help.example/domain", Opened(new cEHelp()));
            }
            finally
            {
                parameters.Remove(eHelp);
                ConfigAppDomain.SetValue(domainKey, null);
            }
        }

        /// <summary>
        /// The URL stored in commandUpdate.UpdateUrl is used until the component defines its own
        /// UpdateUrl parameter, which then takes precedence. The static field is restored
        /// afterwards because other code may read it.
        /// </summary>
        [Fact]
        public void Update_OpensTheComponentsUpdateUrl_ElseTheUrlTheVersionCheckStored()
        {
            var parameters = CurrentComponent.Component.Parameters;
            var stored = commandUpdate.UpdateUrl;
            var updateUrl = new PackageParameter { Key = "UpdateUrl", Value = "http://update.example/component" };
            try
            {
                commandUpdate.UpdateUrl = "http://update.example/stored";
                Assert.Equal("http://update.example/stored", Opened(new commandUpdate()));
                parameters.Add(updateUrl);
                Assert.Equal("http://update.example/component", Opened(new commandUpdate()));
            }
            finally
            {
                parameters.Remove(updateUrl);
                commandUpdate.UpdateUrl = stored;
            }
        }

        [Fact]
        public void About_ShowsThePackagesNameAndVersion_TheComponentIdAndTheAboutText()
        {
            Assert.Equal(Result.Succeeded, Dialogs.Run(() => Run(new commandAbout())));
            // The About command must show exactly one dialog text, and each fragment listed below
            // must appear in it.
            var shown = Assert.Single(Dialogs.Texts);
            foreach (var text in new[] { "About BIM Tree", "Version 1.0.0", "BIM Tree (24D887A3-D47F-4D0E-AE51-2A6657E33E63)", "BIM Tree browses, groups" })
                Assert.Contains(text, shown);
        }

        /// <summary>
        /// The comparison depends on direction: a reversed line, or one with a different end point,
        /// is not equal. Distinct merges line and same but keeps the reversed line, giving 2.
        /// Distinct also relies on GetHashCode, so equal lines must hash alike.
        /// </summary>
        [Fact]
        public void LineComparer_EqualLinesMatch_ReversedAndOtherLinesDoNot()
        {
            XYZ a = new XYZ(0, 0, 0), b = new XYZ(10, 5, 0);
            var comparer = new LineComparer();
            var line = Line.CreateBound(a, b);
            var same = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 5, 0));

            Assert.True(comparer.Equals(line, same));
            Assert.False(comparer.Equals(line, Line.CreateBound(b, a)));
            Assert.False(comparer.Equals(line, Line.CreateBound(a, new XYZ(10, 6, 0))));
            Assert.Equal(2, new[] { line, same, Line.CreateBound(b, a) }.Distinct(comparer).Count());
        }

        [Fact]
        public void ElementsProviderOfType_GivesTheModelsElementsOfTheClass()
        {
            var doc = Models.Open(Model).ActiveUIDocument.Document;

            // The walls are ordered by id before comparing, so the provider's order does not
            // matter. Desk 300 is the only FamilyInstance, since walls are not of that class.
            Assert.Equal(new long[] { 200, 201 }, new ElementsProviderOfType(typeof(Wall)).Provide(doc).Select(e => e.Id.Value).OrderBy(v => v));
            Assert.Equal(new long[] { 300 }, new ElementsProviderOfType(typeof(FamilyInstance)).Provide(doc).Select(e => e.Id.Value));
        }

        [Fact]
        public void TreeNodes_ListEveryNodeChildrenFirst_AndTheTopMostNodesInACheckState()
        {
            var root = new TreeNodeVM("Model");
            var walls = root.AddChild(new TreeNodeVM("Walls"));
            var generic = walls.AddChild(new TreeNodeVM("Generic"));
            walls.AddChild(new TreeNodeVM("Thick"));
            var desk = root.AddChild(new TreeNodeVM("Desks")).AddChild(new TreeNodeVM("A"));
            // Checking Generic, one of two wall children, leaves Walls and Model indeterminate
            // (null). Checking A, the only child of Desks, makes Desks fully checked.
            generic.IsChecked = desk.IsChecked = true;

            // GetTreeNodes yields children before their parent, depth first, ending with the root.
            Assert.Equal(new[] { "Generic", "Thick", "Walls", "A", "Desks", "Model" }, root.GetTreeNodes().Select(n => n.Name));
            Assert.True(root.IsChecked == null && walls.IsChecked == null);
            // GetCheckedTreeNodes returns the topmost nodes in the given state. Desks stands in
            // for its checked child A, while Generic appears alone because Walls is only partly
            // checked. For false, Thick is the only unchecked node whose parent is not itself
            // unchecked.
            Assert.Equal(new[] { "Generic", "Desks" }, root.GetCheckedTreeNodes(true).Select(n => n.Name));
            Assert.Equal(new[] { "Thick" }, root.GetCheckedTreeNodes(false).Select(n => n.Name));
        }

        [Fact]
        public void EnumerationAndTranslateExtensions_GiveTheLocalizedText_ElseTheDefault_ElseTheKeyOrMember()
        {
            var members = (EnumerationMember[])new MultilangEnumerationExtension(typeof(Sample)).ProvideValue(null);
            Assert.Equal(new object[] { Sample.Translated, Sample.Untranslated, Sample.NoDefault, Sample.Plain }, members.Select(m => m.Value));
            Assert.Equal(new[] { "Default IFC 4 Reference View", "Own default", "NoDefault", "Plain" }, members.Select(m => m.Description));
            // A nullable enum type yields the same members as the plain enum.
            Assert.Equal(members.Select(m => m.Value), ((EnumerationMember[])new MultilangEnumerationExtension(typeof(Sample?)).ProvideValue(null)).Select(m => m.Value));

            // A known code ignores the given default ("Hilfe") and appends the Postfix to the
            // translation. An unknown code falls back to the default, or to the key when no
            // default is given.
            Assert.Equal("Help:", new TranslateExtension("labelHelp", "Hilfe") { Postfix = ":" }.ProvideValue(null));
            Assert.Equal("Fallback", new TranslateExtension("noSuchCode", "Fallback").ProvideValue(null));
            Assert.Equal("noSuchCode", new TranslateExtension { Key = "noSuchCode" }.ProvideValue(null));
        }

        [Fact]
        public void AdditionalCalculatedParamInfos_CarryTheirGuidsAndCaptions()
        {
            var byConfig = AdditionalCalculatedParamInfoUtils.ConstructByConfigurationParamInfo();
            var shared = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParamInfo();
            var sharedInfo = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParameterInfo();
            var sortMark = AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData();

            Assert.True(byConfig.Uid.IsByConfigParam());
            Assert.Equal("<Select Predefined Configuration with Parameter>", byConfig.Name);
            // The shared-parameter ParameterInfo is marked Virtual, and the sort-mark data is
            // read-only with a SpecialParameter source.
            Assert.True(shared.Uid.IsCreateSharedParamGuid() && sharedInfo.Uid.IsCreateSharedParamGuid() && sharedInfo.Virtual);
            Assert.Equal("<Create New Shared Parameter>", sharedInfo.Name);
            Assert.True(sortMark.Uid.IsCalculatedSortMarkParamGuid() && sortMark.IsReadOnly);
            Assert.Equal(ParameterSource.SpecialParameter, sortMark.Source);
            // A lower-cased sort-mark Uid is not recognized, so the check compares
            // case-sensitively.
            Assert.False(sortMark.Uid.ToLowerInvariant().IsCalculatedSortMarkParamGuid());
        }

        [Fact]
        public void ListViewFields_SortBackToTheDefaultOrder_AndTranslateTheThreeKnownGroupsOutsideEnglish()
        {
            // The tuples give a name and a default index; the list position i serves as the
            // current index. Sorting by default index yields Level 0, Type 1, Mark 2.
            var fields = new[] { ("Mark", 2), ("Level", 0), ("Type", 1) }
                .Select((f, i) => new ListViewFieldsOrderListClass(new ListViewItem(f.Item1), i, f.Item2, true)).ToList();
            fields.Sort(new ListViewItemSorterForDefaultIndexes());
            Assert.Equal(new[] { "Level", "Type", "Mark" }, fields.Select(f => f.clone.Text));

            var groups = new[] { "Identity Data", "Other", "Graphics", "Dimensions" };
            // In English every group name comes back unchanged.
            Assert.Equal(groups, groups.Select(ListViewFieldsTranslation.TranslateGroupField));
            try
            {
                Localization.Language = "de";
                // In German the three known groups are translated, while "Dimensions" has no entry
                // and is returned as it is.
                Assert.Equal(new[] { "Identitätsdaten", "Sonstige", "Grafik", "Dimensions" }, groups.Select(ListViewFieldsTranslation.TranslateGroupField));
            }
            finally
            {
                Localization.Language = "en";
                // Setting the language may change the current culture as well, so both are reset
                // for the tests that follow.
                Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();
            }
        }

        [Fact]
        public void SmartBrowserMui_SetsTheTextsOfNamedControls_AndLooksUpOnlyItsOwnTexts()
        {
            var menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem { Name = "commandAbout" });
            var label = new Label { Name = "labelHelp" };
            using (var form = new Form { Name = "noSuchCode", Text = "kept" })
            {
                form.Controls.Add(label);
                form.Controls.Add(menu);
                SmartBrowserMui.SetControlsText(form);
                // The form's name is an unknown code, so its Text stays "kept". The label and the
                // menu item have names with known texts and are set to them.
                Assert.Equal(new[] { "kept", "Help", "About" }, new[] { form.Text, label.Text, menu.Items[0].Text });
            }
            // GetString falls back to the given default for "labelHelp", even though
            // SetControlsText found a text for a control of that name.
            Assert.Equal("own", SmartBrowserMui.GetString("labelHelp", "own"));
        }

        [Fact]
        public void ColorRGB_ConvertsHslToRgbAndBack()
        {
            // Hue 0, full saturation and lightness 0.5 give pure red; alpha defaults to 255 when
            // it is not given.
            var red = ColorRGB.FromHSL(0, 1, 0.5);
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, new[] { red.R, red.G, red.B, red.A });
            // Hue 0.5 is 180 degrees (cyan). Chroma is (1 − |2·0.25 − 1|)·0.5 = 0.25, so the
            // channels range from 0.125 to 0.375, which is 32 to 96. R takes the minimum and G and
            // B the maximum, and alpha 0.5 rounds to 128.
            var c = ColorRGB.FromHSLA(0.5, 0.5, 0.25, 0.5);
            Assert.Equal(System.Drawing.Color.FromArgb(128, 32, 96, 96), (System.Drawing.Color)c);
            // Converting back recovers H, S and L to two decimals.
            Assert.Equal(new[] { 0.5, 0.5, 0.25 }, new double[] { c.H, c.S, c.L }.Select(v => Math.Round(v, 2)));
        }

        [Fact]
        public void ConfigAppDomain_SharesValuesInTheDomain_AndApplicationDataRoundTripsXml()
        {
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The arguments used here are a language, a company folder and a tool folder under
            // ApplicationData, a help URL and a display name, as the assertions below confirm.
            ConfigAppDomain.InitAppDomain("en", "MineTraTest", "Lib3", "http://help.example/", "BIM Tree");
            try
            {
                Assert.Equal("http://help.example/", ConfigAppDomain.GetHelpUrl());
                Assert.Equal("BIM Tree", ConfigAppDomain.GetComponentDisplayName());
                Assert.Equal("fallback", ConfigAppDomain.GetValue("noSuchKey", "fallback"));
                Assert.Equal(Path.Combine(appData, "MineTraTest", "Lib3"), ApplicationData.GetApplicationDataAndToolFolder());

                ApplicationData.SerializeXml(new CncCommandInfo(CncCommand.Drill, "D12", 0.25, 1.5, 0.01), "cnc.xml");
                var read = (CncCommandInfo)ApplicationData.DeserializeXml(typeof(CncCommandInfo), "cnc.xml");
                Assert.Equal((CncCommand.Drill, "D12", 0.25, 1.5, 0.01), (read.Command, read.CommandCode, read.DimensionFromStartEnd, read.CommandLength, read.CommandTolerance));
                ApplicationData.DeleteFile("cnc.xml");
                // Once the file is deleted, DeserializeXml returns null instead of throwing.
                Assert.Null(ApplicationData.DeserializeXml(typeof(CncCommandInfo), "cnc.xml"));

                var folder = Path.Combine(appData, "MineTraTest", "in");
                // The backslash path is placed as subfolder "sub" of folder. Creating a.xml makes
                // the next request with AddIndex return a1.xml in the same subfolder.
                File.WriteAllText(ApplicationData.GetFileNameInFolder("sub\\a.xml", folder, ApplicationData.FileExistsAction.AddIndex), "");
                var indexed = ApplicationData.GetFileNameInFolder("sub\\a.xml", folder, ApplicationData.FileExistsAction.AddIndex);
                Assert.Equal(("sub", "a1.xml"), (Path.GetFileName(Path.GetDirectoryName(indexed)), Path.GetFileName(indexed)));
            }
            finally
            {
                // Resetting with nulls clears the test's domain values, and the ApplicationData
                // folder it created is removed.
                ConfigAppDomain.InitAppDomain("en", null, null, null, null);
                Directory.Delete(Path.Combine(appData, "MineTraTest"), true);
            }
        }

        [Fact]
        public void InsertedElementData_AddsPairs_AndDeletesTheFirstPairOfAnInsertedElement()
        {
            var doc = Models.Open(Model).ActiveUIDocument.Document;
            var (wall, other, desk) = (doc.GetElement(new ElementId(200L)), doc.GetElement(new ElementId(201L)), doc.GetElement(new ElementId(300L)));
            var data = new InsertedElementData();
            data.AddItem(wall, desk);
            data.AddItem(other, desk);
            data.AddItem(desk, wall);

            // Delete removes only the first pair whose inserted element is desk, here (wall,
            // desk). The later pair (other, desk) stays, and so does (desk, wall), where desk is
            // the related element.
            data.Delete(desk);

            Assert.Equal(new[] { (other, desk), (desk, wall) }, data.Items.Select(i => (i.RelatedElement, i.InsertedElement)));
        }

        [Fact]
        public void Themes_AreTheCommonLightAndDarkOnes_AndTheEmptyPrecollectorHasNoCuts()
        {
            // AvailableThemeResources is not public, so it is located and created through
            // reflection with nonPublic set to true.
            var type = typeof(IThemeResources).Assembly.GetType("MineTra.Wpf.Styles.AvailableThemeResources");
            var themes = Activator.CreateInstance(type, true);
            Assert.IsType<CommonTheme>(type.GetProperty("CommonResources").GetValue(themes));
            var byType = (Dictionary<ThemeType, IThemeResources>)type.GetProperty("ThemesResources").GetValue(themes);
            // Exactly two themes are registered: Light and Dark.
            Assert.True(byType[ThemeType.Light] is LightTheme && byType[ThemeType.Dark] is DarkTheme && byType.Count == 2);

            // The empty precollector returns no cuts, even with a null first argument.
            Assert.Empty(new CutsPrecollectorEmpty().CollectPossibleCuts(null, new List<MineTra.GeometryAnalyzer.Models.FaceInfo>()));
        }
    }
}
