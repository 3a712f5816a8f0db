/*
 * Asks for a feed URL in an editable combo box that lists the feed manager's earlier URLs. On OK
 * the trimmed URL moves to the front of that list, and the caller reads it through Url.
 */
using System;
using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// Asks the URL of a feed to add, offering the URLs added before.
    /// </summary>
    class AddFeedDialog : DialogForm
    {
        private IFeedManager m_FeedManager;
        private ComboBox comboBoxUrl;

        public AddFeedDialog(IFeedManager feedManager)
            : base("Add feed", 424, 92)
        {
            m_FeedManager = feedManager;
            AddControl(new Label(), 12, 14, 40, 20, "Url:");
            comboBoxUrl = AddControl(new ComboBox(), 56, 12, 356, 24, null);
            comboBoxUrl.Items.AddRange(m_FeedManager.LastFeedUrls.ToArray());
            AddButton("OK", DialogResult.OK, 256, 56).Click += new EventHandler(buttonOK_Click);
            AddButton("Cancel", DialogResult.Cancel, 337, 56);
        }

        public string Url
        {
            // Trimming keeps stray spaces out of both the result and the remembered list; blank
            // text gives an empty string, which Remember skips.
            get { return comboBoxUrl.Text.Trim(); }
        }

        public void SetUrl(string url)
        {
            comboBoxUrl.Text = url;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Remember(m_FeedManager.LastFeedUrls, Url);
        }
    }
}
