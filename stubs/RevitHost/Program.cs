// Stands in for the Revit host: the part of it an add-in meets, nothing more.
// Usage: RevitHost.exe <manifest.addin> <model.xml> [CommandFullClassName ...]
// Reads the add-in manifest, starts its applications (OnStartup) and prints the ribbon they built, prints the docked
// menu of any IDocableMenuCreator of the add-in, opens the model file as the active document, runs the named
// external commands, pumps the Windows Forms message loop while a form is open, and shuts the applications down.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Ac.AppApi.Controllers.Interfaces;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using HostSession = Autodesk.Revit.ApplicationServices.Application;
using Forms = System.Windows.Forms;

namespace RevitHost
{
    internal static class Program
    {
        sealed class AddIn
        {
            public string Type, AssemblyPath, FullClassName;
            public Guid Id;
            public Assembly Assembly;
        }

        /// <summary>
        /// Unlike Revit, which reads every manifest in its add-in folders, this host reads only the
        /// one manifest given as the first argument.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: RevitHost.exe <manifest.addin> <model.xml> [CommandFullClassName ...]");
                return 2;
            }
            Forms.Application.SetUnhandledExceptionMode(Forms.UnhandledExceptionMode.CatchException);
            Forms.Application.ThreadException += (s, e) => ShowException("A window of the add-in", e.Exception);

            var addIns = ReadManifest(args[0]);
            var session = new HostSession();
            var uiApp = new UIApplication(session);
            var started = new List<Tuple<IExternalApplication, UIControlledApplication, AddIn>>();

            foreach (var addIn in addIns.Where(a => a.Type == "Application"))
            {
                try
                {
                    var app = (IExternalApplication)Activator.CreateInstance(Load(addIn).GetType(addIn.FullClassName, true));
                    var controlled = new UIControlledApplication(session, new AddInId(addIn.Id));
                    var result = AsActive(uiApp, addIn.Id, () => app.OnStartup(controlled));
                    Console.WriteLine("OnStartup " + addIn.FullClassName + ": " + result);
                    PrintRibbon(controlled);
                    if (result == Result.Succeeded) started.Add(Tuple.Create(app, controlled, addIn));
                }
                catch (Exception ex)
                {
                    ShowException("The external application " + addIn.FullClassName, ex);
                }
            }

            foreach (var assembly in addIns.Select(a => a.Assembly).Where(a => a != null).Distinct())
                foreach (var type in LoadableTypes(assembly).Where(t => typeof(IDocableMenuCreator).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
                {
                    try
                    {
                        var menu = ((IDocableMenuCreator)Activator.CreateInstance(type)).CreateDocableAplicationMenus(uiApp);
                        Console.WriteLine("Docked menu of " + type.FullName + ":");
                        foreach (var group in menu.MenuGroups)
                        {
                            Console.WriteLine("  Group \"" + group.Definition.Text + "\"");
                            foreach (var item in group.MenuItems)
                                Console.WriteLine("    Item " + item.Name + ": \"" + item.Text + "\" class " + item.ClassName + " in " + Path.GetFileName(item.AssemblyPath));
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowException("The docked menu of " + type.FullName, ex);
                    }
                }

            try
            {
                var document = uiApp.OpenAndActivateDocument(args[1]).Document;
                Console.WriteLine("Opened model \"" + document.Title + "\": " + new FilteredElementCollector(document).GetElementCount() + " elements");
            }
            catch (Exception ex)
            {
                ShowException("Opening the model " + args[1], ex);
            }

            foreach (var className in args.Skip(2))
                RunCommand(className, addIns, started.Select(s => s.Item2), uiApp);

            // Revit keeps its message loop running for the whole session, but this host pumps one
            // only while a form is open, so the applications are shut down as soon as the last
            // form closes.
            while (Forms.Application.OpenForms.Count > 0)
            {
                Forms.Application.DoEvents();
                Thread.Sleep(10);
            }

            foreach (var s in started)
            {
                try
                {
                    Console.WriteLine("OnShutdown " + s.Item3.FullClassName + ": " + AsActive(uiApp, s.Item3.Id, () => s.Item1.OnShutdown(s.Item2)));
                }
                catch (Exception ex)
                {
                    ShowException("The external application " + s.Item3.FullClassName, ex);
                }
            }
            return 0;
        }

        /// <summary>Runs a command as the host does: found in the manifest, on a ribbon button, or in an add-in assembly.</summary>
        static void RunCommand(string className, List<AddIn> addIns, IEnumerable<UIControlledApplication> ribbons, UIApplication uiApp)
        {
            try
            {
                var fromManifest = addIns.FirstOrDefault(a => a.Type == "Command" && a.FullClassName == className);
                var button = ribbons.SelectMany(r => r.GetRibbonTabNames().SelectMany(r.GetRibbonPanels))
                    .SelectMany(p => p.GetItems()).OfType<PushButton>().FirstOrDefault(b => b.ClassName == className);
                // Revit starts a ribbon command from the assembly path of its button, but the last
                // branch here has no counterpart in Revit: it searches the loaded add-in
                // assemblies for a class that has neither a manifest entry nor a button.
                var type = fromManifest != null ? Load(fromManifest).GetType(className, true)
                    : button != null ? Assembly.LoadFrom(button.AssemblyName).GetType(className, true)
                    : addIns.Select(a => a.Assembly).Where(a => a != null).Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                      ?? throw new TypeLoadException("No add-in registers the command " + className + ".");
                var command = (IExternalCommand)Activator.CreateInstance(type);
                var message = "";
                var id = fromManifest?.Id ?? addIns.FirstOrDefault(a => a.Type == "Application" && a.Assembly == type.Assembly)?.Id;
                var result = AsActive(uiApp, id, () => command.Execute(new ExternalCommandData(uiApp), ref message, new ElementSet()));
                Console.WriteLine("Command " + className + ": " + result + (string.IsNullOrEmpty(message) ? "" : " - message: " + message));
            }
            catch (Exception ex)
            {
                ShowException("The external command " + className, ex);
                Console.WriteLine("Command " + className + ": " + Result.Failed);
            }
        }

        /// <summary>Runs a part of an add-in with that add-in's id as the active one, as Revit does.</summary>
        static T AsActive<T>(UIApplication uiApp, Guid? id, Func<T> run)
        {
            uiApp.ActiveAddInId = id.HasValue ? new AddInId(id.Value) : null;
            try { return run(); }
            finally { uiApp.ActiveAddInId = null; }
        }

        static List<AddIn> ReadManifest(string path)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(path));
            return XElement.Load(path).Elements("AddIn").Select(x => new AddIn
            {
                Type = (string)x.Attribute("Type"),
                AssemblyPath = ResolveAssembly(folder, (string)x.Element("Assembly")),
                FullClassName = (string)x.Element("FullClassName"),
                Id = Guid.Parse((string)x.Element("AddInId") ?? (string)x.Element("ClientId")),
            }).ToList();
        }

        static string ResolveAssembly(string manifestFolder, string assembly)
        {
            // Like Revit, a relative assembly path is looked for beside the manifest, but when no
            // file is there this host falls back to its own base directory, which Revit does not.
            if (Path.IsPathRooted(assembly)) return assembly;
            var beside = Path.Combine(manifestFolder, assembly);
            return File.Exists(beside) ? beside : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly);
        }

        static Assembly Load(AddIn addIn) => addIn.Assembly ?? (addIn.Assembly = Assembly.LoadFrom(addIn.AssemblyPath));

        /// <summary>The add-in's types that load here (types built on WPF do not load under Mono).</summary>
        static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null); }
        }

        static void PrintRibbon(UIControlledApplication application)
        {
            foreach (var tab in application.GetRibbonTabNames())
            {
                Console.WriteLine("  Tab \"" + tab + "\"");
                foreach (var panel in application.GetRibbonPanels(tab))
                {
                    Console.WriteLine("    Panel \"" + panel.Name + "\"");
                    foreach (var row in panel.GetRows())
                    {
                        if (row.Count == 0) Console.WriteLine("      ----");
                        foreach (var item in row) PrintItem(item, row.Count > 1 ? "      stacked " : "      ");
                    }
                }
            }
        }

        static void PrintItem(RibbonItem item, string indent)
        {
            var push = item as PushButton;
            Console.WriteLine(indent + item.ItemType + " " + item.Name + ": \"" + item.ItemText + "\""
                + (push != null ? " class " + push.ClassName + " in " + Path.GetFileName(push.AssemblyName) : ""));
        }

        /// <summary>Reports an exception of the add-in the way the host's error dialog would, on the console.</summary>
        static void ShowException(string source, Exception ex)
        {
            if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            Console.WriteLine("Error: " + source + " threw " + ex.GetType().FullName + ": " + ex.Message);
            Console.WriteLine(ex.ToString());
        }
    }
}
