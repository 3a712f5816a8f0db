using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Searches the articles and keeps the tree's nodes from before the search, so that
    /// clearing the search brings them back.
    /// </summary>
    class SearchManager
    {
        private List<TreeNode> m_OldNodes = new List<TreeNode>();
        private List<TreeNode> m_OldReadNodes = new List<TreeNode>();

        public List<TreeNode> OldNodes
        {
            get { return m_OldNodes; }
        }

        public List<TreeNode> OldReadNodes
        {
            get { return m_OldReadNodes; }
        }

        /// <summary>
        /// Keeps the nodes only when none are kept yet: while a search goes on, the tree holds
        /// search results, not the nodes to bring back.
        /// </summary>
        public void SetBackupNodes(TreeNodeCollection nodes)
        {
            if (m_OldNodes.Count == 0)
            {
                foreach (TreeNode node in nodes)
                {
                    m_OldNodes.Add(node);
                }
            }
        }

        public void SetBackupReadNodes(List<TreeNode> nodes)
        {
            if (m_OldReadNodes.Count == 0)
            {
                m_OldReadNodes.AddRange(nodes);
            }
        }

        public void ClearBackupNodes()
        {
            m_OldNodes.Clear();
            m_OldReadNodes.Clear();
        }

        /// <summary>
        /// An article matches when its title or summary holds the text, in any case.
        /// </summary>
        internal static bool IsMatch(FeedItem item, string text)
        {
            return item.Title.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                   item.Summary.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Returns a node for each feed that has matching articles, holding those articles.
        /// </summary>
        public List<TreeNode> PerformSearch(string text, List<Feed> feeds, Font font, IFeedManager feedManager)
        {
            List<TreeNode> result = new List<TreeNode>();
            foreach (Feed feed in feeds)
            {
                TreeNode parentNode = new TreeNode(feed.Title + "                    ");
                parentNode.Name = feed.Title;
                parentNode.NodeFont = new Font(font, FontStyle.Bold);
                foreach (FeedItem item in feed.Items)
                {
                    if (IsMatch(item, text) && !feedManager.RemovedItems.Contains(item.Url))
                    {
                        TreeNode node = new TreeNode(item.Title);
                        node.Name = item.Url;
                        node.ForeColor = feedManager.VisitedItems.ContainsKey(item.Url) ? Color.BlueViolet : Color.Blue;
                        parentNode.Nodes.Add(node);
                    }
                }
                if (parentNode.Nodes.Count > 0)
                {
                    result.Add(parentNode);
                }
            }
            return result;
        }
    }
}
