using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Sorts nodes that have children before leaf nodes. Within each group it sorts by text,
    /// ignoring case, under the current culture.
    /// </summary>
    public sealed class TreeNodeComparer : IComparer<TreeNode>, IComparer
    {
        public TreeNodeComparer()
        {
        }

        public int Compare(TreeNode left, TreeNode right)
        {
            bool lhs_has_children = (left.Nodes.Count != 0);
            bool rhs_has_children = (right.Nodes.Count != 0);

            if (lhs_has_children == rhs_has_children)
            {
                return System.StringComparer.CurrentCultureIgnoreCase.Compare(left.Text, right.Text);
            }
            else
            {
                return lhs_has_children ? -1 : 1;
            }
        }

        /// <summary>
        /// This is the non-generic form. If either argument is not a TreeNode, the pair compares as
        /// equal.
        /// </summary>
        public int Compare(object a, object b)
        {
            if (a is TreeNode && b is TreeNode)
            {
                return this.Compare((TreeNode)a, (TreeNode)b);
            }

            return 0;
        }
    }
}
