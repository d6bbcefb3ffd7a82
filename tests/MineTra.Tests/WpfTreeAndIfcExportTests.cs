/*
 * Tests the window-free parts behind the BIM tree and the IFC export: the element provider, the
 * tree model with its saved grouping, the IFC settings file, and exporting a host document and its
 * linked document. Each test opens a small model with one wall and four furniture instances from
 * two families. The LINK marker in the model text is either removed or replaced by a link element.
 * Prompts raised by the provider are answered or closed through Dialogs.Run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.BimTreeCore.Persistance;
using MineTra.BimTreeCore.Services.ElementsFilters;
using MineTra.BimTreeCore.Services.InitialElementsAndCategoryProviders;
using MineTra.BimTreeCore.UI.Model;
using MineTra.Common.Excecutors.Implementations;
using MineTra.ElementExtentions;
using MineTra.IFCExtentions;
using MineTra.IFCExtentions.Classes;
using MineTra.Revit.Extentions.Utilities;
using Prism.Events;
using Xunit;
using IFCExportOptions = MineTra.IFCExtentions.IFCExportOptions;

namespace MineTra.Tests
{
    /// <summary>The non-WPF parts of the WPF BIM tree and of the IFC export.</summary>
    public class WpfTreeAndIfcExportTests
    {
        /// <summary>
        /// Desk A has two instances (300 and 301), Desk B has one (302) and Chair C has one (303),
        /// which fixes the counts the tree test expects; wall 200 is the only Walls element.
        /// </summary>
        const string Model = @"<Model>
  <Level id=""10"" name=""Level 1"" elevation=""0"" />
  <Family name=""Desk"" category=""OST_Furniture""><Type id=""101"" name=""A"" /><Type id=""102"" name=""B"" /></Family>
  <Family name=""Chair"" category=""OST_Furniture""><Type id=""103"" name=""C"" /></Family>
  <Family name=""Basic Wall"" category=""OST_Walls"" system=""true""><Type name=""Generic"" /></Family>
  <Wall id=""200"" type=""Basic Wall:Generic"" level=""Level 1"" x1=""0"" y1=""0"" x2=""10"" y2=""0"" />
  <Instance id=""300"" type=""Desk:A"" level=""Level 1"" x=""1"" y=""1"" z=""0"" />
  <Instance id=""301"" type=""Desk:A"" level=""Level 1"" x=""2"" y=""1"" z=""0"" />
  <Instance id=""302"" type=""Desk:B"" level=""Level 1"" x=""3"" y=""1"" z=""0"" />
  <Instance id=""303"" type=""Chair:C"" level=""Level 1"" x=""4"" y=""1"" z=""0"" />
  LINK
</Model>";

        /// <summary>
        /// Removing the marker gives a model with no link.
        /// </summary>
        static readonly string Plain = Model.Replace("LINK", "");

        /// <summary>
        /// Sorted ids let the tests compare element sets whatever order the elements were collected
        /// in.
        /// </summary>
        static List<long> Ids(IEnumerable<Element> elements) => elements.Select(x => x.Id.Value).OrderBy(x => x).ToList();

        [Fact]
        public void Provider_TakesTheSelection_ElsePromptsForCategories()
        {
            var uiApp = Models.Open(Plain);
            var provider = new FromSelectionOrPromptToSelectWithGrouping();
            var container = new DocumentContainer(uiApp, false, true);

            // Level 10 in the selection is dropped, leaving only desk 300. No dialog appears
            // because a selection exists, yet the available categories still include Walls, which
            // is not selected.
            uiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { new ElementId(300L), new ElementId(10L) });
            var selected = Dialogs.Run(() => provider.Provide(container));
            Assert.Empty(Dialogs.Texts);
            Assert.Equal(new List<long> { 300 }, Ids(selected.Elements));
            Assert.Equal(new[] { "Furniture", "Walls" }, selected.AvailableCategories.Select(x => x.Name).OrderBy(x => x));

            uiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId>());
            // With an empty selection the provider prompts; checking Walls yields wall 200 and
            // reports Walls as the chosen category.
            var prompted = Dialogs.Run(() => provider.Provide(container), form =>
            {
                var list = form.Controls.OfType<CheckedListBox>().Single();
                list.SetItemChecked(list.Items.Cast<Category>().ToList().FindIndex(x => x.Name == "Walls"), true);
                form.DialogResult = DialogResult.OK;
                return true;
            });
            Assert.Equal(new List<long> { 200 }, Ids(prompted.Elements));
            Assert.Equal(new[] { "Walls" }, prompted.Categories.Select(x => x.Name));

            // Left unanswered, the prompt is closed by the timer and the provider returns null.
            Assert.Null(Dialogs.Run(() => provider.Provide(container)));
        }

        [Fact]
        public void Tree_GroupsByTheSavedGrouping_AndSelectsCheckedElements()
        {
            var uiApp = Models.Open(Plain);
            var doc = uiApp.ActiveUIDocument.Document;
            // Only non-type elements that pass the model-element filter feed the tree, and the
            // Furniture category limits the roots to one.
            var elements = new FilteredElementCollector(doc).WhereElementIsNotElementType().ToElements().Where(ModelElementsFilter.IsModelElement).ToList();
            var factory = new BimTreeSettingRepositoryFactory(new EventAggregator());
            BimRepresenterModel NewModel() => new BimRepresenterModel(new DocumentContainer(uiApp, false, true), new ActionExecutor(uiApp), factory.EventAggregator, factory)
            {
                CurrentCategories = new List<Category> { doc.Settings.Categories.get_Item(BuiltInCategory.OST_Furniture) },
                InitialElements = elements
            };

            var model = NewModel();
            var furniture = model.RootNodes.Single();
            Assert.Equal("Furniture", furniture.Name);
            Assert.Equal(new[] { "Desk", "Chair" }, furniture.TreeNodes.Select(x => x.Name));
            var desk = furniture.TreeNodes[0];

            // Checking one Desk child leaves Furniture partly checked (null). Checking the second
            // makes Desk fully checked and yields the three desk instances 300, 301 and 302.
            desk.TreeNodes[0].IsChecked = true;
            Assert.Null(furniture.IsChecked);
            desk.TreeNodes[1].IsChecked = true;
            Assert.True(desk.IsChecked);
            Assert.Equal(new List<long> { 300, 301, 302 }, Ids(model.GetCheckedElements()));
            model.SelectCheckedElements();
            Assert.Equal(new List<long> { 300, 301, 302 }, uiApp.ActiveUIDocument.Selection.GetElementIds().Select(x => x.Value).OrderBy(x => x).ToList());
            // Unchecking the root clears every node below it.
            furniture.IsChecked = false;
            Assert.Empty(model.GetCheckedElements());

            // Setting the grouping regroups at once by the type names A, B and C and saves the
            // grouping to the repository, so a model built later reads it back.
            model.Grouping = "Category, Type";
            Assert.Equal(new[] { "A", "B", "C" }, model.RootNodes.Single().TreeNodes.Select(x => x.Name));
            Assert.Equal("Category, Type", factory.Create(doc).Load().Grouping);
            Assert.Equal(3, NewModel().RootNodes.Single().TreeNodes.Count);
        }

        [Fact]
        public void IfcSettings_AreSavedAndLoaded_AndNameTheFileAfterTheModel()
        {
            var settings = new IFCExportSettings { SaveToDefaultLocation = true, IfcSaveFolder = Path.GetTempPath(), IfcVersion = IfcVersionWrap.IFC4, ExportLinked = false, IFCSpaceBoundaryLevel = IfcSpaceBoundaryLevel.Level2 };
            settings.SaveConfig();
            var loaded = IFCExportSettings.OpenConfig();
            // A tuple compares all five reloaded settings in one assert.
            Assert.Equal((true, Path.GetTempPath(), IfcVersionWrap.IFC4, false, IfcSpaceBoundaryLevel.Level2),
                (loaded.SaveToDefaultLocation, loaded.IfcSaveFolder, loaded.IfcVersion, loaded.ExportLinked, loaded.IFCSpaceBoundaryLevel));

            var uiApp = Models.Open(Plain);
            var path = uiApp.ActiveUIDocument.Document.PathName;
            // ExportFileToIfc is private, so the test reaches it through reflection.
            var export = typeof(IFCExportSettings).GetMethod("ExportFileToIfc", BindingFlags.NonPublic | BindingFlags.Instance);
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            settings.IfcSaveFolder = folder;
            // With SaveToDefaultLocation on, the file goes into IfcSaveFolder, named after the
            // model file; with it off, the file goes beside the model file.
            Assert.True((bool)export.Invoke(settings, new object[] { new DocumentContainer(uiApp), new IFCExportOptions() }));
            Assert.True(File.Exists(Path.Combine(folder, Path.GetFileNameWithoutExtension(path) + ".ifc")));
            settings.SaveToDefaultLocation = false;
            Assert.True((bool)export.Invoke(settings, new object[] { new DocumentContainer(uiApp), new IFCExportOptions() }));
            Assert.True(File.Exists(Path.ChangeExtension(path, ".ifc")));
        }

        [Fact]
        public void Export_WritesTheHostAndEachLinkedDocument()
        {
            var linked = Path.Combine(Path.GetTempPath(), "minetra-link-" + System.Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(linked, Plain);
            // The link gives only a file name; the host and the linked file are both written into
            // the temp folder.
            var uiApp = Models.Open(Model.Replace("LINK", $"<Link id=\"600\" path=\"{Path.GetFileName(linked)}\" />"));
            var host = uiApp.ActiveUIDocument.Document;
            var options = new IFCExportOptions { FileVersion = IfcVersionWrap.IFC2x3 };

            // The host comes first, then the linked documents, and the PathName assert fixes that
            // order.
            var documents = new[] { host }.Concat(DocumentUtils.GetLinkedDocuments(host)).ToList();
            Assert.Equal(new[] { host.PathName, linked }, documents.Select(x => x.PathName));
            foreach (var document in documents)
            {
                // Each export writes a text listing next to its document. Its third line names the
                // IFC version, and one tab-separated line gives desk 300 with its category,
                // family, type and level.
                Assert.True(document.ExportIfcToSamFolderAsDocument(options));
                var listing = File.ReadAllLines(Path.ChangeExtension(document.PathName, ".ifc"));
                Assert.Contains("IFC2x3", listing[2]);
                Assert.Contains("300\tFurniture\tDesk\tA\tLevel 1", listing);
            }
            Assert.False(host.ExportIfc(options, "", "name"));

            // The library folder is resolved for the host's unit system from the installed
            // location, and the helper file in it must open.
            var library = LibraryUtilities.GetLibraryLocation(host.DisplayUnitSystem, LibraryUtilities.GetInstalledLibraryLocation(MineTra.BimTree.CurrentComponent.InstalledComponent.LibraryLocation));
            Assert.NotNull(uiApp.Application.OpenDocumentFile(Path.Combine(library, "IfcExportHelpTmpFile.rvt")));
        }
    }
}
