using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MineTra.ElementExtentions;

namespace MineTra.Revit.Extentions.BIDGUI.UserControls
{
    /// <summary>
    /// The grid-and-tree control of the element windows: grouping tree, element grid with its
    /// context menu, group fields, the document and the selected and grouping parameters.
    /// Placeholder until the BIM dashboard job lands.
    /// </summary>
    public class UcBidData : UserControl
    {
        public DataGridView dataGridView;
        public ContextMenuStrip GridContextMenu;
        public TreeView TreeView;
        public List<string> GroupFields;
        public DocumentContainer DocumentHolder;
        public BidDataHolder BidDataHolder;
        public string LibraryLocation;

        public DataGridView DataGridView
        {
            get { return dataGridView; }
        }

        public UcBidData()
        {
            throw new NotSupportedException();
        }
    }
}
