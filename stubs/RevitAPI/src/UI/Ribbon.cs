// Part of the plain in-memory stand-in of the Revit API (called members only).
// Images keep the WPF type in signatures but are held as object, so the classes load where WPF is absent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    /// <summary>The session as an add-in sees it at startup: its id, library paths and the ribbon it builds.</summary>
    public partial class UIControlledApplication
    {
        readonly List<KeyValuePair<string, List<RibbonPanel>>> tabs = new List<KeyValuePair<string, List<RibbonPanel>>>();
        internal const string AddInsTab = "Add-Ins";

        /// <summary>Made by the host for each add-in application it starts.</summary>
        public UIControlledApplication(Application application, AddInId activeAddInId)
        {
            ControlledApplication = new ControlledApplication(application);
            ActiveAddInId = activeAddInId;
        }

        public ControlledApplication ControlledApplication { get; }
        public AddInId ActiveAddInId { get; }

        public void CreateRibbonTab(string tabName)
        {
            if (string.IsNullOrWhiteSpace(tabName)) throw new ArgumentException("The tab name is empty.");
            if (Tab(tabName) != null) throw new ArgumentException("A tab with the name \"" + tabName + "\" already exists.");
            tabs.Add(new KeyValuePair<string, List<RibbonPanel>>(tabName, new List<RibbonPanel>()));
        }

        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel(AddInsTab, panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (tabName == AddInsTab && Tab(tabName) == null) tabs.Insert(0, new KeyValuePair<string, List<RibbonPanel>>(AddInsTab, new List<RibbonPanel>()));
            var panels = Tab(tabName) ?? throw new ArgumentException("The tab \"" + tabName + "\" does not exist.");
            if (panels.Any(p => p.Name == panelName)) throw new ArgumentException("A panel with the name \"" + panelName + "\" already exists.");
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels() => GetRibbonPanels(AddInsTab);
        public List<RibbonPanel> GetRibbonPanels(string tabName) =>
            (Tab(tabName) ?? (tabName == AddInsTab ? new List<RibbonPanel>() : throw new ArgumentException("The tab \"" + tabName + "\" does not exist."))).ToList();

        /// <summary>Stand-in only: the tabs this add-in made, in order (the host prints them).</summary>
        public IList<string> GetRibbonTabNames() => tabs.Select(t => t.Key).ToList();

        List<RibbonPanel> Tab(string name) => tabs.FirstOrDefault(t => t.Key == name).Value;
    }

    /// <summary>Kinds of contextual help.</summary>
    public enum ContextualHelpType { Url = 1 }

    /// <summary>The help a button opens with F1 (the stand-in opens no help, so it keeps nothing).</summary>
    public partial class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { }
    }

    /// <summary>Kinds of ribbon items.</summary>
    public enum RibbonItemType { PushButton = 0 }

    /// <summary>The data of a push button that starts a command class of an assembly: text, tooltip and images.</summary>
    public partial class PushButtonData
    {
        internal object ImageObject, LargeImageObject, ToolTipImageObject;

        public PushButtonData(string name, string text, string assemblyName, string className)
        {
            Name = name;
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string Name { get; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        public ImageSource Image { get => (ImageSource)ImageObject; set => ImageObject = value; }
        public ImageSource LargeImage { get => (ImageSource)LargeImageObject; set => LargeImageObject = value; }
        public ImageSource ToolTipImage { get => (ImageSource)ToolTipImageObject; set => ToolTipImageObject = value; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public void SetContextualHelp(ContextualHelp help) { }
    }

    /// <summary>An item on a ribbon panel.</summary>
    public abstract partial class RibbonItem
    {
        internal RibbonItem(string name, RibbonItemType itemType) { Name = name; ItemType = itemType; }

        public string Name { get; }
        public RibbonItemType ItemType { get; }
        public string ItemText { get; set; }
    }

    /// <summary>A button that starts a command class: its text, description and images.</summary>
    public partial class PushButton : RibbonItem
    {
        object image, largeImage, toolTipImage;

        internal PushButton(PushButtonData data) : base(data.Name, RibbonItemType.PushButton)
        {
            ItemText = data.Text;
            LongDescription = data.LongDescription;
            image = data.ImageObject;
            largeImage = data.LargeImageObject;
            toolTipImage = data.ToolTipImageObject;
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
        public string LongDescription { get; set; }
        public ImageSource Image { get => (ImageSource)image; set => image = value; }
        public ImageSource LargeImage { get => (ImageSource)largeImage; set => largeImage = value; }
        public ImageSource ToolTipImage { get => (ImageSource)toolTipImage; set => toolTipImage = value; }
    }

    /// <summary>A panel of a ribbon tab: items in rows (a row is one item, a stack of two or three, or empty for a separator).</summary>
    public partial class RibbonPanel
    {
        readonly List<IList<RibbonItem>> rows = new List<IList<RibbonItem>>();
        internal RibbonPanel(string name) { Name = name; }

        public string Name { get; }

        public RibbonItem AddItem(PushButtonData itemData)
        {
            var item = Create(itemData);
            rows.Add(new List<RibbonItem> { item });
            return item;
        }

        public void AddSeparator() => rows.Add(new List<RibbonItem>());

        public IList<RibbonItem> AddStackedItems(PushButtonData item1, PushButtonData item2, PushButtonData item3) => Stack(item1, item2, item3);

        public IList<RibbonItem> GetItems() => rows.SelectMany(r => r).ToList();

        /// <summary>Stand-in only: the rows of the panel (the host prints them).</summary>
        public IList<IList<RibbonItem>> GetRows() => rows.ToList();

        IList<RibbonItem> Stack(params PushButtonData[] data)
        {
            var items = data.Select(Create).ToList();
            rows.Add(items);
            return items;
        }

        RibbonItem Create(PushButtonData data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            if (GetItems().Any(i => i.Name == data.Name)) throw new ArgumentException("An item with the name \"" + data.Name + "\" already exists in the panel.");
            return new PushButton(data);
        }
    }
}
