/*
 * Runs the quantity analysis on a small model with nested furniture and checks its grid row by row
 * as Category/Family/Type/Quantity/NestLevel/Library. Start points the component library path at a
 * folder, runs the command, then sets the path back to empty so the next run starts without a
 * library. Rows reads the open analysis window and joins each row's cells with "/". The tests
 * compare the rows with a library that holds a Desk family and with a folder that does not exist.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using MineTra.BimTree;
using MineTra.Revit.Extentions.BID.AnalyzeQuantities;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Utilities.AppDomainUtils;
using Xunit;

namespace MineTra.Tests
{
    /// <summary>Analyse quantities of all model instances, marking the families the library offers.</summary>
    public class QuantitiesTests
    {
        /// <summary>
        /// Drawers 310 and 311 sit inside the two desks and knob 320 sits inside drawer 310, which
        /// gives nest levels 0, 1 and 2; there are two desks and two drawers but one knob.
        /// </summary>
        const string Model = "<Model title=\"Q\" units=\"METRIC\"><Level id=\"10\" name=\"Level 1\" elevation=\"0\" />"
            + "<Family name=\"Desk\" category=\"OST_Furniture\"><Type name=\"A\" /></Family><Family name=\"Drawer\" category=\"OST_Furniture\"><Type name=\"D\" /></Family>"
            + "<Family name=\"Knob\" category=\"OST_GenericModel\"><Type name=\"K\" /></Family>"
            + "<Family name=\"Basic Wall\" category=\"OST_Walls\" system=\"true\"><Type name=\"Generic\" /></Family>"
            + "<Wall id=\"200\" type=\"Basic Wall:Generic\" level=\"Level 1\" x1=\"0\" y1=\"0\" x2=\"10\" y2=\"0\" />"
            + "<Instance id=\"300\" type=\"Desk:A\" level=\"Level 1\" x=\"1\" y=\"1\" /><Instance id=\"301\" type=\"Desk:A\" level=\"Level 1\" x=\"3\" y=\"1\" />"
            + "<Instance id=\"310\" type=\"Drawer:D\" level=\"Level 1\" x=\"1\" y=\"1\" super=\"300\" /><Instance id=\"311\" type=\"Drawer:D\" level=\"Level 1\" x=\"3\" y=\"1\" super=\"301\" />"
            + "<Instance id=\"320\" type=\"Knob:K\" level=\"Level 1\" x=\"1\" y=\"1\" super=\"310\" /></Model>";

        static Result Start(string model, string library)
        {
            // The library path is set for the whole domain, so it is reset once the command has
            // run.
            ConfigAppDomain.SetComponentLibaryPathDomain(library);
            var core = new Core { uiApp = Models.Open(model), action = "CommandAnalyseQuantities", TransactionName = "x" };
            Dialogs.Run(core.StartProtected);
            ConfigAppDomain.SetComponentLibaryPathDomain("");
            return core.Result;
        }

        static string[] Rows()
        {
            var form = (FormAnalyseQuantities1)FormUtilities.GetFormOpen(nameof(FormAnalyseQuantities1));
            return form.ElementBrowser.bidBrowser.dataGridView.Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("/", new[] { "Category", "Family", "Type", "res_Quantity", "res_NestLevel", "res_Library" }.Select(c => r.Cells[c].Value))).ToArray();
        }

        [Fact]
        public void CountsAndNestLevelsPerTypeAndTheLibraryFamilyMarked()
        {
            // A fresh folder name for each run keeps runs from sharing library files.
            var library = Path.Combine(Path.GetTempPath(), "minetra-library-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(library, "Furniture"));
            // The expected Yes for Desk rests on this file sitting in a Furniture folder under the
            // library.
            File.WriteAllText(Path.Combine(library, "Furniture", "Desk.rfa"), "<Family name=\"Desk\" category=\"OST_Furniture\"><Type name=\"A\" /></Family>");
            try
            {
                Assert.Equal(Result.Succeeded, Start(Model, library));
                Assert.Equal(new[] { "Walls/Basic Wall/Generic/1/0/No", "Furniture/Desk/A/2/0/Yes", "Furniture/Drawer/D/2/1/No", "Generic Models/Knob/K/1/2/No" }, Rows());
            }
            finally { Dialogs.CloseAll(); }
        }

        [Fact]
        public void EmptyModelIsCancelled_MissingLibraryMarksNoFamilyButCounts()
        {
            try
            {
                // A model holding only a level has nothing to count, so the command is Cancelled
                // and no window stays open.
                Assert.Equal(Result.Cancelled, Start("<Model><Level id=\"10\" name=\"Level 1\" elevation=\"0\" /></Model>", ""));
                Assert.Null(FormUtilities.GetFormOpen(nameof(FormAnalyseQuantities1)));

                // This folder is never created; counts and nest levels match the first test, but
                // no family is marked.
                Assert.Equal(Result.Succeeded, Start(Model, Path.Combine(Path.GetTempPath(), "minetra-no-library")));
                Assert.Equal(new[] { "Walls/Basic Wall/Generic/1/0/No", "Furniture/Desk/A/2/0/No", "Furniture/Drawer/D/2/1/No", "Generic Models/Knob/K/1/2/No" }, Rows());
            }
            finally { Dialogs.CloseAll(); }
        }
    }
}
