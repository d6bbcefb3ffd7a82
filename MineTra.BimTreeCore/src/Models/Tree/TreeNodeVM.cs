using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace MineTra.BimTreeCore.Models.Tree
{
    /// <summary>
    /// A checkable tree node. Checking a node checks its subtree; a parent whose children differ
    /// becomes indeterminate (null). Leaves hold the elements of the node.
    /// </summary>
    public class TreeNodeVM : INotifyPropertyChanged
    {
        /// <summary>
        /// A new node starts unchecked, never indeterminate.
        /// </summary>
        private bool? _isChecked = false;

        public TreeNodeVM(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public TreeNodeVM Parent { get; private set; }
        public ObservableCollection<TreeNodeVM> TreeNodes { get; } = new ObservableCollection<TreeNodeVM>();
        public List<Element> Elements { get; } = new List<Element>();

        public bool? IsChecked
        {
            get => _isChecked;
            set => SetIsChecked(value, true, true);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TreeNodeVM AddChild(TreeNodeVM child)
        {
            // Adding a child does not recompute this node's state. A checked child added under an
            // unchecked parent leaves the parent unchecked until a later change.
            child.Parent = this;
            TreeNodes.Add(child);
            return child;
        }

        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // This early return ends the upward recursion. Once an ancestor already holds the
            // computed state, nothing above it is touched.
            if (value == _isChecked)
            {
                return;
            }
            _isChecked = value;
            // An indeterminate value is never pushed down, so recomputing a parent to null leaves
            // each child's own state alone.
            if (updateChildren && value.HasValue)
            {
                foreach (var child in TreeNodes)
                {
                    // Children do not call back up to this node, whose state is already set. Only
                    // this node then updates its own parent, once rather than once per child.
                    child.SetIsChecked(value, true, false);
                }
            }
            if (updateParent)
            {
                Parent?.UpdateCheckStateFromChildren();
            }
            // Children and ancestors raise their events before this node does, so a handler here
            // already sees the final state of the tree.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked)));
        }

        private void UpdateCheckStateFromChildren()
        {
            bool? state = null;
            // For example, children true, true, false give null, and three true children give
            // true.
            for (int i = 0; i < TreeNodes.Count; i++)
            {
                if (i == 0)
                {
                    state = TreeNodes[i].IsChecked;
                }
                else if (state != TreeNodes[i].IsChecked)
                {
                    state = null;
                    break;
                }
            }
            // Passing false for children keeps the recomputed state from overwriting the children
            // it was read from; the update continues only upward.
            SetIsChecked(state, false, true);
        }
    }
}
