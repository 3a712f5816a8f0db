/*
 * Shows one checkbox per feed in the recommended list, ticked where a feed with that exact URL is
 * already subscribed. On OK, each entry's tick is compared with the current subscriptions: new
 * ticks subscribe to the feed and cleared ticks remove it, then every feed is refreshed. The
 * start-up checkbox calls the client as soon as it is clicked, independent of OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Crayfish.Properties;

namespace Crayfish
{
    /// <summary>
    /// Lists the recommended feeds of recommended.dat beside the program (url||||title||||description
    /// a line), checked where subscribed. OK subscribes to the newly checked ones and removes the
    /// unchecked subscribed ones.
    /// </summary>
    class RecommendedFeedsDialog : DialogForm
    {
        private IMainWindowClient m_Client;
        /// <summary>
        /// One array per line of the list, in the same order as the list box items, so an item's
        /// index also indexes this list. Element 0 is the URL, 1 the title and 2 the description.
        /// </summary>
        private List<string[]> m_Entries = new List<string[]>();
        private CheckedListBox checkedListBoxFeeds;
        private Label labelDescription;

        public RecommendedFeedsDialog(Point location, IMainWindowClient client)
            : base("Recommended feeds", 437, 421)
        {
            m_Client = client;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            AddControl(new Label(), 12, 12, 410, 20, "Check the feeds to subscribe to:");
            checkedListBoxFeeds = AddControl(new CheckedListBox(), 12, 36, 413, 260, null);
            checkedListBoxFeeds.CheckOnClick = true;
            checkedListBoxFeeds.SelectedIndexChanged += new EventHandler(checkedListBoxFeeds_SelectedIndexChanged);
            labelDescription = AddControl(new Label(), 12, 304, 413, 40, "");
            CheckBox checkBoxShowOnStartUp = AddControl(new CheckBox(), 12, 350, 300, 24, "Show this list at start");
            checkBoxShowOnStartUp.Checked = m_Client.ShowOnStartUp;
            checkBoxShowOnStartUp.CheckedChanged += new EventHandler(checkBoxShowOnStartUp_CheckedChanged);
            AddButton("OK", DialogResult.OK, 269, 386).Click += new EventHandler(buttonOK_Click);
            AddButton("Cancel", DialogResult.Cancel, 350, 386);

            // Splitting keeps empty parts. Each line must hold a URL and a title, and the
            // description is read only when the item is selected.
            string[] separator = { "||||" };
            string list = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "recommended.dat");
            foreach (string line in File.ReadAllLines(list, Encoding.UTF8))
            {
                string[] entry = line.Split(separator, StringSplitOptions.None);
                m_Entries.Add(entry);
                // The item starts ticked only if a subscribed feed has this exact URL.
                checkedListBoxFeeds.Items.Add(entry[1], GetSubscribedFeed(entry[0]) != null);
            }
        }

        private Feed GetSubscribedFeed(string url)
        {
            // The URL comparison is exact and case-sensitive. Find returns null when no feed
            // matches.
            return m_Client.AvailableFeeds.Find((Feed feed) => feed.Url == url);
        }

        private void checkedListBoxFeeds_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and that index cannot be used with
            // m_Entries.
            if (checkedListBoxFeeds.SelectedIndex >= 0)
            {
                labelDescription.Text = m_Entries[checkedListBoxFeeds.SelectedIndex][2];
            }
        }

        private void checkBoxShowOnStartUp_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                // The choice is stored right away, so cancelling the dialog does not undo it.
                m_Client.EnableRecommendedFeedOnStartup();
            }
            else
            {
                m_Client.DisableRecommendedFeedOnStartup();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Entries whose tick already matches their subscription are left alone. A feed that
            // fails to add shows its error and the loop goes on with the next entry.
            for (int i = 0; i < m_Entries.Count; i++)
            {
                Feed subscribed = GetSubscribedFeed(m_Entries[i][0]);
                if (checkedListBoxFeeds.GetItemChecked(i) && subscribed == null)
                {
                    try
                    {
                        m_Client.AddRecommendedFeed(new RecommendedFeed(m_Entries[i][0], Settings.Default.ArticlesToFetch, m_Client.Events));
                    }
                    catch (Exception exp)
                    {
                        new MyMessageBoxError(exp.Message, exp.StackTrace).ShowDialog(this);
                    }
                }
                else if (!checkedListBoxFeeds.GetItemChecked(i) && subscribed != null)
                {
                    m_Client.RemoveFeedIfAvailable(subscribed);
                }
            }
            // One refresh after all additions and removals, rather than one for each change.
            m_Client.RefreshAll();
            Cursor = Cursors.Default;
        }
    }
}
