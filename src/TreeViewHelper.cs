using System.Collections.Generic;
using System.Windows.Forms;

namespace Crayfish
{
    static class TreeViewHelper
    {
        /// <summary>
        /// The read article nodes taken out of the tree while read articles are hidden: the
        /// feed node's name, then each hidden node with the index it had.
        /// </summary>
        public static Dictionary<string, Dictionary<TreeNode, int>> ReadNodesHidden =
            new Dictionary<string, Dictionary<TreeNode, int>>();

        public static void AddNodeToReadNodes(string root, TreeNode node, int index)
        {
            if (!ReadNodesHidden.ContainsKey(root))
            {
                ReadNodesHidden.Add(root, new Dictionary<TreeNode, int>());
            }
            ReadNodesHidden[root][node] = index;
        }

        public static TreeNode GetRootTreeNodeByTitle(TreeView tree, string title)
        {
            foreach (TreeNode node in tree.Nodes)
            {
                if (node.Name == title)
                {
                    return node;
                }
            }
            return null;
        }
    }
}
