using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using MineTra.ElementExtentions;
using MineTra.Revit.Extentions.BID;

namespace MineTra.Revit.Extentions.BIDGUI.UserControls
{
    /// <summary>
    /// The grid-and-tree control of the element windows: a tree grouping the elements by the group
    /// fields (with element counts) and a grid of the selected node's elements, one column per
    /// selected parameter, with its context menu.
    /// </summary>
    public class UcBidData : UserControl
    {
        /// <summary>
        /// The hidden column holding each row's ElementInfoCS.
        /// </summary>
        public const string ElementColumnName = "AGAElementHid";

        public DataGridView dataGridView;
        public ContextMenuStrip GridContextMenu = new ContextMenuStrip();
        public TreeView TreeView;
        public List<string> GroupFields = new List<string>();
        public DocumentContainer DocumentHolder;
        public BidDataHolder BidDataHolder = new BidDataHolder();
        public string LibraryLocation;

        /// <summary>
        /// Builds the grid's table from the selected node's elements; null: BuildTable.
        /// </summary>
        public Func<List<ElementInfoCS>, DataTable> TableBuilder;

        public DataGridView DataGridView
        {
            get { return dataGridView; }
        }

        public List<ElementInfoCS> Elements { get; private set; } = new List<ElementInfoCS>();

        public UcBidData()
        {
            dataGridView = new DataGridView { Name = "dataGridView", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.CellSelect, ContextMenuStrip = GridContextMenu };
            TreeView = new TreeView { Name = "TreeView", Dock = DockStyle.Fill, HideSelection = false };
            TreeView.AfterSelect += (s, e) => ShowNode(e.Node);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(TreeView);
            split.Panel2.Controls.Add(dataGridView);
            Controls.Add(split);
        }

        public void LoadElements(IEnumerable<Element> elements)
        {
            Elements = ElementInfoCS.GetElementInfos(elements);
            RefreshData();
        }

        public void AddElements(IEnumerable<Element> elements)
        {
            Elements.AddRange(ElementInfoCS.GetElementInfos(elements));
            RefreshData();
        }

        /// <summary>
        /// Rebuilds the tree and the grid from Elements, keeping the selected node's path when it
        /// still exists.
        /// </summary>
        public void RefreshData()
        {
            var path = new List<string>();
            for (var n = TreeView.SelectedNode; n?.Parent != null; n = n.Parent)
            {
                path.Insert(0, ((BidBrowserTreeViewTag)n.Tag).Value);
            }
            TreeView.BeginUpdate();
            TreeView.Nodes.Clear();
            var node = TreeView.Nodes.Add("Elements (" + Elements.Count + ")");
            AddNodes(node.Nodes, Elements, 0);
            node.Expand();
            TreeView.EndUpdate();
            foreach (var value in path)
            {
                node = node.Nodes.Cast<TreeNode>().FirstOrDefault(x => ((BidBrowserTreeViewTag)x.Tag).Value == value);
                if (node == null)
                {
                    node = TreeView.Nodes[0];
                    break;
                }
            }
            TreeView.SelectedNode = node;
            ShowNode(node);
        }

        private void AddNodes(TreeNodeCollection nodes, List<ElementInfoCS> infos, int level)
        {
            if (level == GroupFields.Count)
            {
                return;
            }
            foreach (var group in infos.GroupBy(x => GetFieldValue(x, GroupFields[level])).OrderBy(x => x.Key))
            {
                var node = nodes.Add((group.Key == "" ? "-" : group.Key) + " (" + group.Count() + ")");
                node.Tag = new BidBrowserTreeViewTag(GroupFields[level], group.Key);
                AddNodes(node.Nodes, group.ToList(), level + 1);
            }
        }

        /// <summary>
        /// The elements under node: those whose field values equal the tags on its path.
        /// </summary>
        public List<ElementInfoCS> GetNodeElements(TreeNode node)
        {
            var infos = Elements;
            for (; node.Parent != null; node = node.Parent)
            {
                var tag = (BidBrowserTreeViewTag)node.Tag;
                infos = infos.Where(x => GetFieldValue(x, tag.FieldName) == tag.Value).ToList();
            }
            return infos;
        }

        /// <summary>
        /// The element's value of a grouping field, read like the grid cell of the selected
        /// parameter of that name, else by name.
        /// </summary>
        public string GetFieldValue(ElementInfoCS info, string fieldName)
        {
            return info.GetParameterValue(BidDataHolder.SelectedParameters.Find(x => x.Name == fieldName) ?? new ParameterInfo { Name = fieldName });
        }

        private void ShowNode(TreeNode node)
        {
            ShowTable((TableBuilder ?? BuildTable)(GetNodeElements(node)));
        }

        /// <summary>
        /// One row per element: the element column, then one text column per selected parameter.
        /// </summary>
        public DataTable BuildTable(List<ElementInfoCS> infos)
        {
            var table = new DataTable();
            table.Columns.Add(ElementColumnName, typeof(ElementInfoCS));
            foreach (var parameter in BidDataHolder.SelectedParameters)
            {
                table.Columns.Add(parameter.Name, typeof(string));
            }
            foreach (var info in infos)
            {
                table.Rows.Add(new object[] { info }.Concat(BidDataHolder.SelectedParameters.Select(x => info.GetParameterValue(x))).ToArray());
            }
            return table;
        }

        public void ShowTable(DataTable table)
        {
            dataGridView.DataSource = table;
            dataGridView.Columns[ElementColumnName].Visible = false;
        }
    }
}
