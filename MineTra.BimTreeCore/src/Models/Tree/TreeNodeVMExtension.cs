/*
 * Extension methods that flatten a tree of TreeNodeVM nodes by recursing through each node's
 * TreeNodes children.
 */
using System.Collections.Generic;
using System.Linq;

namespace MineTra.BimTreeCore.Models.Tree
{
    public static class TreeNodeVMExtension
    {
        public static IEnumerable<TreeNodeVM> GetTreeNodes(this TreeNodeVM rootTreeNode)
        {
            // Yields descendants depth-first, with each node after its children, so the root comes
            // last.
            return rootTreeNode.TreeNodes.ToList().SelectMany(node => node.GetTreeNodes()).Append(rootTreeNode);
        }

        public static IEnumerable<TreeNodeVM> GetCheckedTreeNodes(this TreeNodeVM rootTreeNode, bool isChecked)
        {
            var resultTreeNodes = new List<TreeNodeVM>();
            // A matching node is returned without searching its subtree, so only the topmost
            // matches come back. For example, an unchecked root with a checked child and a checked
            // grandchild returns just the child.
            if (rootTreeNode.IsChecked == isChecked)
            {
                resultTreeNodes.Add(rootTreeNode);
            }
            else
            {
                resultTreeNodes.AddRange(rootTreeNode.TreeNodes.ToList().SelectMany(node => node.GetCheckedTreeNodes(isChecked)));
            }

            return resultTreeNodes;
        }
    }
}
