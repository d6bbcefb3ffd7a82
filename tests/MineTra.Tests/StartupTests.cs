/*
 * Checks that the add-in starts and stops in the host, and that each command stops at the licence
 * warning. The first test runs startup with its dialogs captured, checks the ribbon tab, panel and
 * update address, then checks that shutdown removes the modify window's updater. The second test
 * starts the add-in in a separate application domain whose folder lacks the product definition;
 * StartupProbe runs there and returns its result as text. The third test runs seven commands and
 * expects one licence message each, no open forms and an unchanged model.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MineTra.BimTree.Applications;
using MineTra.BimTree.Commands;
using MineTra.Revit.Extentions.Common.Controls.Modify2.Controllers.ModifyModlessFormControls;
using Xunit;

namespace MineTra.Tests
{
    /// <summary>The add-in starts in the host and every command ends at the licence check.</summary>
    public class StartupTests
    {
        const string Model = "<Model title=\"T\" units=\"METRIC\"><Level id=\"10\" name=\"Level 1\" elevation=\"0\" />"
            + "<Family name=\"Basic Wall\" category=\"OST_Walls\" system=\"true\"><Type name=\"Generic 200\" /></Family>"
            + "<Wall id=\"200\" type=\"Basic Wall:Generic 200\" level=\"Level 1\" x1=\"0\" y1=\"0\" x2=\"30\" y2=\"0\" /></Model>";

        [Fact]
        public void StartupBuildsTheRibbonAfterTheVersionCheckAndShutdownUnregistersTheUpdater()
        {
            var app = new Autodesk.Revit.ApplicationServices.Application();
            var controlled = new UIControlledApplication(app, new AddInId(Guid.NewGuid()));
            var startUp = new StartUp();

            var started = Dialogs.Run(() => startUp.OnStartup(controlled));
            // Dialogs.All is the failure message, so any dialog raised by startup shows up when
            // the check fails.
            Assert.True(started == Result.Succeeded, Dialogs.All);
            Assert.Contains("MineTra", controlled.GetRibbonTabNames());
            Assert.Contains(controlled.GetRibbonPanels("MineTra"), p => p.Name == "BIM Tree");
            // The version document offers 1.1.0, newer than the package's version, and its address.
            Assert.Equal("http://www.vendor.example/BIM-Tree-download-page-002/", commandUpdate.UpdateUrl);

            startUp.OnShutdown(controlled); // a window of another test may have left its updater
            // Registering here ensures the final shutdown has an updater to remove.
            ModifyModlessTriger.RegisterUpdater(controlled.ActiveAddInId);
            var id = new UpdaterId(controlled.ActiveAddInId, ModifyModlessTriger.UpdaterGuid);
            Assert.True(UpdaterRegistry.IsUpdaterRegistered(id));
            Assert.Equal(Result.Succeeded, startUp.OnShutdown(controlled));
            Assert.False(UpdaterRegistry.IsUpdaterRegistered(id));
        }

        [Fact]
        public void StartupWithoutTheProductDefinitionFails()
        {
            // The product data is read once per process, so the add-in starts in a domain of its own
            // whose folder holds everything but the definition file.
            var here = AppDomain.CurrentDomain.BaseDirectory;
            var folder = Path.Combine(Path.GetTempPath(), "minetra-nodef-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Only .dll and .exe files are copied, so the definition file is absent from the new
            // folder.
            foreach (var file in Directory.GetFiles(here).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // ApplicationBase makes the copied folder where the new domain looks for its files.
            var domain = AppDomain.CreateDomain("nodef", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                // StartupProbe derives from MarshalByRefObject, so this returns a proxy. Start
                // then runs inside the other domain, and only its string comes back.
                var probe = (StartupProbe)domain.CreateInstanceAndUnwrap(typeof(StartupProbe).Assembly.FullName, typeof(StartupProbe).FullName);
                var outcome = probe.Start();
                Assert.StartsWith("Failed", outcome);
                Assert.Contains("Unable to load product information.", outcome);
            }
            finally
            {
                // Unloading in finally releases the other domain even when an assertion fails.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void EveryCommandShowsTheLicenceWarningAndDoesNothingElse()
        {
            var uiApp = Models.Open(Model);
            var data = new ExternalCommandData(uiApp);
            IExternalCommand[] commands =
            {
                new CommandManageBimDataModless(), new CommandModifyOnlySelected(), new CommandAnalyseTotals(),
                new CommandAnalyseQuantities(), new CommandExportIFC(), new cManageBimDataModless(),
                new CommandModifyElementsManyModless()
            };
            foreach (var command in commands)
            {
                string message = "";
                Dialogs.Run(() => command.Execute(data, ref message, new ElementSet()));
                // Each command shows exactly one dialog, the licence warning, and leaves no form
                // open.
                Assert.Single(Dialogs.Texts);
                Assert.Contains("You don't have a license for this feature.", Dialogs.All);
                Assert.Empty(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>());
            }
            // A single wall remains, so no command changed the model.
            Assert.Single(new FilteredElementCollector(uiApp.ActiveUIDocument.Document).OfClass(typeof(Wall)).ToElements());
        }
    }

    /// <summary>Starts the add-in inside another application domain and reports what it showed.</summary>
    public class StartupProbe : MarshalByRefObject
    {
        public string Start()
        {
            var app = new Autodesk.Revit.ApplicationServices.Application();
            var result = Dialogs.Run(() => new StartUp().OnStartup(new UIControlledApplication(app, new AddInId(Guid.NewGuid()))));
            // Starts with the startup result, then the dialog text after a newline, so the caller
            // can check both the "Failed" prefix and the message.
            return result + "\n" + Dialogs.All;
        }
    }
}
