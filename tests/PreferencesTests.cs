/*
 * Checks the recommended-feeds dialog at start and the preferences dialog opened from the main
 * window, both what they change at once and what is still in force after a restart. The
 * constructor puts an Alpha and a Beta feed on the per-test server. One test rewrites the
 * recommended list next to the binaries and restores it in finally. The other writes to the Run
 * key of the current user's registry.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crayfish.Properties;
using Microsoft.Win32;
using Xunit;

namespace Crayfish.Tests
{
    /// <summary>
    /// Recommended feeds and the preferences, as the main window opens them.
    /// </summary>
    public class PreferencesTests : WindowTest
    {
        /// <summary>
        /// The current user's Run key lists programs started at logon, and the test reads the
        /// "Crayfish" value in it.
        /// </summary>
        private const string RUN_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        private readonly FeedServer m_Server = new FeedServer();
        private readonly string m_List = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "recommended.dat");

        public PreferencesTests()
        {
            m_Server["a.xml"] = m_Server.Rss("Alpha", "one");
            m_Server["b.xml"] = m_Server.Rss("Beta", "x");
        }

        public override void Dispose()
        {
            m_Server.Dispose();
            base.Dispose();
        }

        [Fact]
        public void RecommendedFeedsAtStartAddTheCheckedAndRemoveTheUnchecked()
        {
            // The list file beside the binaries is kept here and written back in finally, so later
            // runs see it unchanged.
            string shipped = File.ReadAllText(m_List);
            // Each line holds a URL, a title and a third field, joined by "||||".
            File.WriteAllText(m_List, m_Server.Root + "a.xml||||Alpha||||First\n" + m_Server.Root + "b.xml||||Beta||||Second\n");
            try
            {
                // A first run subscribes to Beta only, so the dialog at the next start should show
                // Beta checked and Alpha not.
                MainWindow window = Start();
                AddFeed(window, m_Server.Root + "b.xml");
                Stop(window);
                // Turned on so that the next start shows the dialog.
                m_Registry.SetShowRecommendedFeedsOnStartUp(true);
                bool[] checkedAtFirst = null;
                Ui.WhenShown<RecommendedFeedsDialog>(dialog =>
                {
                    CheckedListBox list = Ui.Find<CheckedListBox>(dialog);
                    checkedAtFirst = new[] { list.GetItemChecked(0), list.GetItemChecked(1) };
                    // Accepting with Alpha checked and Beta unchecked subscribes to Alpha and
                    // drops Beta.
                    list.SetItemChecked(0, true);
                    list.SetItemChecked(1, false);
                    // Unchecking the dialog's own check box turns off showing it at start.
                    Ui.Find<CheckBox>(dialog).Checked = false;
                    dialog.AcceptButton.PerformClick();
                });
                window = Start();
                Assert.Equal(new[] { false, true }, checkedAtFirst);
                // Top-level node names in order: favourites, then Alpha; Beta is gone.
                Assert.Equal(new[] { "fav", "Alpha" }, Tree(window).Nodes.Cast<TreeNode>().Select(node => node.Name));
                Assert.Equal("one", Tree(window).Nodes["Alpha"].Nodes[0].Text);
                Assert.False(m_Registry.ShowRecommendedFeedsOnStartUp);
                Stop(window);
            }
            finally
            {
                File.WriteAllText(m_List, shipped);
            }
        }

        [Fact]
        public void PreferencesAreAppliedAtOnceAndStillInForceAfterARestart()
        {
            // The key is created first so that the later OpenSubKey calls find it.
            Registry.CurrentUser.CreateSubKey(RUN_KEY).Close();
            MainWindow window = Start();
            AddFeed(window, m_Server.Root + "a.xml");
            AddFeed(window, m_Server.Root + "b.xml");
            Ui.WhenShown<PreferencesDialog>(dialog =>
            {
                Ui.Get<NumericUpDown>(dialog, "numericUpDownRefreshFeed").Value = 10;
                Ui.Get<CheckBox>(dialog, "checkBoxNewArticleNotification").Checked = false;
                // Index 1 is Beta, the second feed added; unchecking it turns off Beta's
                // notification.
                Ui.Get<CheckedListBox>(dialog, "checkedListBoxFeeds").SetItemChecked(1, false);
                Ui.Get<CheckBox>(dialog, "checkBoxConfirmFeedRemoval").Checked = false;
                // The quoted executable path should then be written as the "Crayfish" value of the
                // Run key.
                Ui.Get<CheckBox>(dialog, "checkBoxStartOnSystem").Checked = true;
                Ui.Get<CheckBox>(dialog, "checkBoxEnableReader").Checked = true;
                Ui.Get<NumericUpDown>(dialog, "numericUpDownFeedTreeWidth").Value = 300;
                Ui.Get<CheckBox>(dialog, "checkBoxShowFeedTreeLines").Checked = true;
                Ui.Get<CheckBox>(dialog, "checkBoxDisableTooltips").Checked = true;
                // Scripting shows the Advanced menu only after a restart, as the checks below
                // show.
                Ui.Get<CheckBox>(dialog, "checkBoxActivateScripting").Checked = true;
                Ui.Get<Button>(dialog, "buttonOK").PerformClick();
            });
            Ui.Click(window, "menuItemProperties");
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RUN_KEY))
            {
                Assert.Equal("\"" + Application.ExecutablePath + "\"", run.GetValue("Crayfish"));
            }
            Assert.False(Ui.Get<IFeedManager>(window, "m_FeedManager").GetFeedByTitle("Beta").HasNotification);
            Assert.False(m_Registry.ShowRemoveFeedConfirmation);
            // A refresh value of 10 becomes a timer interval of 600000 ms.
            Assert.Equal(600000, Ui.Get<Timer>(window, "m_Timer").Interval);
            Assert.False(Ui.Get<NotifyIcon>(window, "notifyIconCrayfish").Visible);
            Assert.True(Ui.Get<WebBrowser>(window, "webBrowserReader").Visible);
            Assert.Equal(300, Tree(window).Width);
            Assert.True(Tree(window).ShowLines);
            Assert.False(Tree(window).ShowNodeToolTips);
            // With tooltips off, feed nodes carry no tooltip text.
            Assert.Equal("", Tree(window).Nodes["Alpha"].ToolTipText);
            // Scripting is not active yet in this window, so the Advanced menu stays hidden.
            Assert.False(Ui.Get<MenuItem>(window, "menuItemAdvanced").Visible);

            Ui.WhenShown<PreferencesDialog>(dialog =>
            {
                Ui.Get<CheckBox>(dialog, "checkBoxStartOnSystem").Checked = false;
                Ui.Get<Button>(dialog, "buttonOK").PerformClick();
            });
            Ui.Click(window, "menuItemProperties");
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RUN_KEY))
            {
                // Unchecking the box removes the value again.
                Assert.Null(run.GetValue("Crayfish"));
            }
            Stop(window);

            // Reload rereads the stored settings, so the restart sees only what was really saved.
            Settings.Default.Reload();
            window = Start();
            Assert.Equal(600000, Ui.Get<Timer>(window, "m_Timer").Interval);
            Assert.True(Ui.Get<WebBrowser>(window, "webBrowserReader").Visible);
            Assert.True(Tree(window).ShowLines);
            Assert.True(Ui.Get<MenuItem>(window, "menuItemAdvanced").Visible);
            Assert.False(Ui.Get<IFeedManager>(window, "m_FeedManager").GetFeedByTitle("Beta").HasNotification);
            Stop(window);
        }
    }
}
