using System.Collections.Generic;
using System.Windows.Forms;
using Ac.Mui;
using MineTra.Revit.Extentions.BIDGUI.CommandManager;
using MineTra.Revit.Extentions.BIDGUI.UserControls;

namespace MineTra.Revit.Extentions.BIDGUI.CommandsController
{
    /// <summary>
    /// Base of the grid command controllers: the commands and the context-menu items of one
    /// UcBidData. A derived controller adds its commands and items in the two virtual methods.
    /// </summary>
    public class BidDataCommandsController
    {
        protected BidDataCommandManager _commandManager = new BidDataCommandManager();
        protected Dictionary<string, ToolStripMenuItem> _contextMenuItems = new Dictionary<string, ToolStripMenuItem>();

        public UcBidData BidData { get; set; }

        public BidDataCommandsController()
        {
        }

        public BidDataCommandsController(UcBidData bidData)
        {
            BidData = bidData;
        }

        public virtual void AddCommandsToCommandManager()
        {
        }

        public virtual void CreateContextMenuItems()
        {
        }

        /// <summary>
        /// Serves bidData: registers the commands, adds the items to its grid's context menu; a
        /// click runs the command whose key is the item's Tag.
        /// </summary>
        public void Attach(UcBidData bidData)
        {
            BidData = bidData;
            AddCommandsToCommandManager();
            CreateContextMenuItems();
            foreach (var item in _contextMenuItems.Values)
            {
                item.Click += (s, e) => _commandManager.Execute((string)item.Tag, s, e);
                bidData.GridContextMenu.Items.Add(item);
            }
        }

        /// <summary>
        /// A context-menu item named name whose Tag is the command key and whose text and tool
        /// tip are the localized texts of the two resource keys (a blank tool-tip key: none).
        /// </summary>
        public static ToolStripMenuItem CreateToolStripMenuItem(string name, string commandKey, string textResourceKey, string toolTipResourceKey)
        {
            var item = new ToolStripMenuItem
            {
                Name = name,
                Tag = commandKey,
                Text = Localization.GetString(textResourceKey)
            };
            if (!string.IsNullOrWhiteSpace(toolTipResourceKey))
            {
                item.ToolTipText = Localization.GetString(toolTipResourceKey);
            }
            return item;
        }
    }
}
