using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Keeps the names of the expanded feed nodes in treestate.dat, one a line, so they are
    /// expanded again at the next start.
    /// </summary>
    class TreeViewState
    {
        private string m_FilePath;

        public TreeViewState(string path)
        {
            m_FilePath = path + "treestate.dat";
        }

        public List<string> LoadState()
        {
            List<string> list = new List<string>();
            if (File.Exists(m_FilePath))
            {
                list.AddRange(File.ReadAllLines(m_FilePath, Encoding.Default));
            }
            return list;
        }

        public void Save(TreeView tree)
        {
            List<string> expanded = new List<string>();
            foreach (TreeNode node in tree.Nodes)
            {
                if (node.IsExpanded)
                {
                    expanded.Add(node.Name);
                }
            }
            File.WriteAllLines(m_FilePath, expanded, Encoding.Default);
        }
    }
}
