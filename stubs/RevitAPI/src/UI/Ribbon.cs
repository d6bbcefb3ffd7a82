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
    public enum ContextualHelpType { None = 0, Url = 1, ContextId = 2, ChmFile = 3 }

    /// <summary>The help a button opens with F1.</summary>
    public partial class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { HelpType = helpType; HelpPath = helpPath; }
        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; set; }
    }

    /// <summary>Kinds of ribbon items.</summary>
    public enum RibbonItemType { PushButton = 0, PulldownButton = 1, SplitButton = 2, ToggleButton = 3, RadioButtonGroup = 4, ComboBox = 5, TextBox = 6, ComboBoxMember = 7 }

    /// <summary>The data a ribbon item is made from.</summary>
    public abstract partial class RibbonItemData
    {
        internal object ToolTipImageObject;
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        public ImageSource ToolTipImage { get => (ImageSource)ToolTipImageObject; set => ToolTipImageObject = value; }
        internal ContextualHelp Help;
        public void SetContextualHelp(ContextualHelp help) => Help = help;
        public ContextualHelp GetContextualHelp() => Help;
        internal abstract RibbonItem CreateItem();
    }

    /// <summary>The data of a button: text and images.</summary>
    public abstract partial class ButtonData : RibbonItemData
    {
        object image, largeImage;
        protected ButtonData(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        public ImageSource Image { get => (ImageSource)image; set => image = value; }
        public ImageSource LargeImage { get => (ImageSource)largeImage; set => largeImage = value; }
        internal object ImageObject => image;
        internal object LargeImageObject => largeImage;
    }

    /// <summary>The data of a push button that starts a command class of an assembly.</summary>
    public partial class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string AvailabilityClassName { get; set; }
        internal override RibbonItem CreateItem() => new PushButton(this);
    }

    /// <summary>An item on a ribbon panel.</summary>
    public abstract partial class RibbonItem
    {
        object toolTipImage;
        internal RibbonItem(RibbonItemData data, RibbonItemType itemType)
        {
            Name = data.Name;
            ToolTip = data.ToolTip;
            LongDescription = data.LongDescription;
            toolTipImage = data.ToolTipImageObject;
            Help = data.Help;
            ItemType = itemType;
        }

        public string Name { get; }
        public RibbonItemType ItemType { get; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public ImageSource ToolTipImage { get => (ImageSource)toolTipImage; set => toolTipImage = value; }
        internal ContextualHelp Help;
        public void SetContextualHelp(ContextualHelp help) => Help = help;
        public ContextualHelp GetContextualHelp() => Help;
    }

    /// <summary>A button with images.</summary>
    public abstract partial class RibbonButton : RibbonItem
    {
        object image, largeImage;
        internal RibbonButton(ButtonData data, RibbonItemType itemType) : base(data, itemType)
        {
            ItemText = data.Text;
            image = data.ImageObject;
            largeImage = data.LargeImageObject;
        }

        public ImageSource Image { get => (ImageSource)image; set => image = value; }
        public ImageSource LargeImage { get => (ImageSource)largeImage; set => largeImage = value; }
    }

    /// <summary>A button that starts a command class.</summary>
    public partial class PushButton : RibbonButton
    {
        internal PushButton(PushButtonData data) : base(data, RibbonItemType.PushButton)
        {
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
            AvailabilityClassName = data.AvailabilityClassName;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
        public string AvailabilityClassName { get; set; }
    }

    /// <summary>A panel of a ribbon tab: items in rows (a row is one item, a stack of two or three, or empty for a separator).</summary>
    public partial class RibbonPanel
    {
        readonly List<IList<RibbonItem>> rows = new List<IList<RibbonItem>>();
        internal RibbonPanel(string name) { Name = name; Title = name; }

        public string Name { get; }
        public string Title { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            var item = Create(itemData);
            rows.Add(new List<RibbonItem> { item });
            return item;
        }

        public void AddSeparator() => rows.Add(new List<RibbonItem>());

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2) => Stack(item1, item2);
        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2, RibbonItemData item3) => Stack(item1, item2, item3);

        public IList<RibbonItem> GetItems() => rows.SelectMany(r => r).ToList();

        /// <summary>Stand-in only: the rows of the panel (the host prints them).</summary>
        public IList<IList<RibbonItem>> GetRows() => rows.ToList();

        IList<RibbonItem> Stack(params RibbonItemData[] data)
        {
            var items = data.Select(Create).ToList();
            rows.Add(items);
            return items;
        }

        RibbonItem Create(RibbonItemData data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            if (GetItems().Any(i => i.Name == data.Name)) throw new ArgumentException("An item with the name \"" + data.Name + "\" already exists in the panel.");
            return data.CreateItem();
        }
    }
}
