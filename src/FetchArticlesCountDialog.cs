using System;
using System.IO;
using System.Windows.Forms;
using Crayfish.Properties;

namespace Crayfish
{
    /// <summary>
    /// Asks how many articles to fetch for one feed (0 fetches all). For a feed made from a
    /// search, the count is kept in override.dat as guid||||count, the last line for a guid
    /// counting.
    /// </summary>
    class FetchArticlesCountDialog : DialogForm
    {
        private Feed m_Feed;
        private string m_Path;
        private NumericUpDown numericUpDownCount;

        public FetchArticlesCountDialog(Feed feed, string path)
            : base("Fetch articles", 284, 92)
        {
            m_Feed = feed;
            m_Path = path;
            AddControl(new Label(), 12, 14, 128, 20, "Articles to fetch:");
            numericUpDownCount = AddControl(new NumericUpDown(), 144, 12, 80, 24, null);
            numericUpDownCount.Maximum = 300;
            numericUpDownCount.Value = Settings.Default.ArticlesToFetch;
            AddButton("OK", DialogResult.OK, 116, 56).Click += new EventHandler(buttonOK_Click);
            AddButton("Cancel", DialogResult.Cancel, 197, 56);
        }

        public int OverrideCount
        {
            get { return Convert.ToInt32(numericUpDownCount.Value); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (m_Feed.IsCustomSearchFeed)
            {
                File.AppendAllText(m_Path + "override.dat",
                    m_Feed.CombinedSearchFeed.UrlGuid + "||||" + OverrideCount + Environment.NewLine);
            }
        }
    }
}
