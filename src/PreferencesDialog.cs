/*
 * Loads the user's preferences into a tabbed dialog and writes them back when OK is pressed. The
 * constructor copies Settings.Default and the registry manager's removal-confirmation flag into
 * the controls, and lists every feed with its notification state. OK copies the controls back,
 * saves the settings, and then applies side effects through the main-window client. Three flags,
 * set by CheckedChanged handlers, decide which of those side effects OK runs. The feed
 * notification ticks are the exception: they are written to the Feed objects as soon as they
 * change, not on OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Crayfish.Properties;

namespace Crayfish
{
    /// <summary>
    /// Dialog to edit user preferences
    /// </summary>
    partial class PreferencesDialog : Form
    {
        private RegistryManager m_Manager;
        private IFeedManager m_FeedManager;
        private IMainWindowClient m_Client;
        /// <summary>
        /// Each flag is cleared in the constructor and set by a CheckedChanged handler;
        /// buttonOK_Click reads them to decide whether to rebuild the reading panel, reapply
        /// tooltips or rewrite the login Run entry.
        /// </summary>
        private bool m_EnableReaderChanged;
        private bool m_TooltipModeChanged;
        private bool m_StartOnLoginChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Registry manager instance</param>
        /// <param name="Feeds">List of all the feeds</param>
        /// <param name="fmanager">Feed Manager instance</param>
        public PreferencesDialog(RegistryManager manager, List<Feed> Feeds, IFeedManager fmanager, IMainWindowClient client)
        {
            InitializeComponent();

            // Save reference to manager
            this.m_Manager = manager;
            this.m_FeedManager = fmanager;
            this.m_Client = client;
            // These resets run after InitializeComponent has wired the handlers but before the
            // settings are loaded. Loading a value that differs from the designer default
            // therefore still raises CheckedChanged and sets a flag; for example,
            // InternalReaderEnabled = true against the unchecked default sets
            // m_EnableReaderChanged.
            m_EnableReaderChanged = false;
            m_TooltipModeChanged = false;
            m_StartOnLoginChanged = false;

            // Update settings to be as in settings file
            this.numericUpDownArticleCount.Value = Settings.Default.ArticlesToFetch;
            this.numericUpDownRefreshFeed.Value = Settings.Default.FeedRefreshInterval;
            this.checkBoxSaveWinPos.Checked = Settings.Default.SaveWindowPosition;
            this.checkBoxLastExportPath.Checked = Settings.Default.RememberLastExportPath;
            this.checkBoxAddedFeedUrls.Checked = Settings.Default.RememberAddedFeedUrls;
            this.checkBoxRefreshFeedsOnStartUp.Checked = Settings.Default.RefreshFeedsOnStartup;
            this.checkBoxNewArticleNotification.Checked = Settings.Default.NewArticleNotification;
            this.checkBoxMinimizeToTray.Checked = Settings.Default.MinimizeToTray;
            // The CheckedChanged handler is already wired, so loading true here, where the
            // designer default is false, sets m_StartOnLoginChanged and OK writes the Run value.
            this.checkBoxStartOnSystem.Checked = Settings.Default.StartOnLogin;
            this.checkBoxConfirmFeedRemoval.Checked = this.m_Manager.ShowRemoveFeedConfirmation;
            this.checkBoxSpeakNotifications.Checked = Settings.Default.SpokenNotifications;
            this.checkBoxActivateScripting.Checked = Settings.Default.ActivateScripts;
            this.checkBoxEnableReader.Checked = Settings.Default.InternalReaderEnabled;
            this.checkBoxShowFeedTreeLines.Checked = Settings.Default.ShowArticleLines;
            this.checkBoxDisableTooltips.Checked = Settings.Default.DisableTooltips;
            this.numericUpDownFeedTreeWidth.Value = Settings.Default.FeedTreeWidth;

            this.checkBoxOnHoverShowSummary.Checked = Settings.Default.ShowSummaryOnArticleTooltip;

            // Called directly because CheckedChanged only fires on a real change; when the setting
            // matches the designer default of true, no event would set the dependent controls.
            EnableDisableFeedSelection(this.checkBoxNewArticleNotification.Checked);

            // Set font to be as on the application
            this.Font = SystemFonts.MessageBoxFont;

            // Add feeds
            foreach (Feed feed in Feeds)
            {
                // Items are added in the order of the Feeds argument, and the ItemCheck handler
                // maps an item index to m_FeedManager.Feeds by position.
                this.checkedListBoxFeeds.Items.Add(feed.Title, feed.HasNotification);
            }

            // The handler cannot be relied on here either: the designer leaves the reader
            // unchecked with its width controls enabled, so loading false raises no event and
            // would leave them enabled.
            if (checkBoxEnableReader.Checked == false)
            {
                labelReader1.Enabled = false;
                labelReader2.Enabled = false;
                numericUpDownFeedTreeWidth.Enabled = false;
            }
            else
            {
                labelReader1.Enabled = true;
                labelReader2.Enabled = true;
                numericUpDownFeedTreeWidth.Enabled = true;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Save changes
            Settings.Default.FeedRefreshInterval = Convert.ToInt32(this.numericUpDownRefreshFeed.Value);
            Settings.Default.ArticlesToFetch = Convert.ToInt32(this.numericUpDownArticleCount.Value);
            Settings.Default.SaveWindowPosition = this.checkBoxSaveWinPos.Checked;
            Settings.Default.RememberLastExportPath = this.checkBoxLastExportPath.Checked;
            Settings.Default.RememberAddedFeedUrls = this.checkBoxAddedFeedUrls.Checked;
            Settings.Default.RefreshFeedsOnStartup = this.checkBoxRefreshFeedsOnStartUp.Checked;
            Settings.Default.NewArticleNotification = this.checkBoxNewArticleNotification.Checked;
            Settings.Default.StartOnLogin = this.checkBoxStartOnSystem.Checked;
            Settings.Default.MinimizeToTray = this.checkBoxMinimizeToTray.Checked;
            Settings.Default.SpokenNotifications = this.checkBoxSpeakNotifications.Checked;
            Settings.Default.ActivateScripts = this.checkBoxActivateScripting.Checked;
            Settings.Default.ShowSummaryOnArticleTooltip = this.checkBoxOnHoverShowSummary.Checked;
            Settings.Default.InternalReaderEnabled = this.checkBoxEnableReader.Checked;
            Settings.Default.FeedTreeWidth = Convert.ToInt32(numericUpDownFeedTreeWidth.Value);
            Settings.Default.ShowArticleLines = checkBoxShowFeedTreeLines.Checked;
            Settings.Default.DisableTooltips = checkBoxDisableTooltips.Checked;

            Settings.Default.Save();

            m_Manager.SetShowRemoveFeedConfirm(this.checkBoxConfirmFeedRemoval.Checked);
            if (m_StartOnLoginChanged)
            {
                SetToStartOnLogin(this.checkBoxStartOnSystem.Checked);
            }
            if (m_EnableReaderChanged)
            {
                m_Client.InitReadingPanel();
            }
            if (m_TooltipModeChanged)
            {
                m_Client.SetToolTipStatus(Settings.Default.DisableTooltips);
                m_Client.RefreshFeedDisplayThreadSafe();
            }
            // Runs on every OK, whether or not the article-lines box changed.
            m_Client.SetFeedTreeArticleLines();
            // Setting DialogResult closes the modal dialog. Cancel closes through its designer
            // DialogResult without running any of the code above.
            this.DialogResult = DialogResult.OK;
        }

        #region Feed Notification

        /// <summary>
        /// Enables / Disables feed selection state
        /// </summary>
        /// <param name="value"></param>
        private void EnableDisableFeedSelection(bool value)
        {
            // The spoken-notifications box goes with the feed list, since it only applies when
            // notifications are on.
            if (value == true)
            {
                this.labelExplain.Enabled = true;
                this.checkedListBoxFeeds.Enabled = true;
                this.checkBoxSpeakNotifications.Enabled = true;
            }
            else
            {
                this.labelExplain.Enabled = false;
                this.checkedListBoxFeeds.Enabled = false;
                this.checkBoxSpeakNotifications.Enabled = false;
            }
        }

        private void checkBoxNewArticleNotification_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableFeedSelection(this.checkBoxNewArticleNotification.Checked);
        }

        /// <summary>
        /// Item Check event is called BEFORE checkstate actually changes
        /// So we pass the new value instead of flipping what was there
        /// </summary>
        private void checkedListBoxFeeds_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            bool value;
            // The list holds the feeds in the feed manager's order, so two feeds with the same
            // title are told apart by their index.
            Feed feed = m_FeedManager.Feeds[e.Index];

            // e.NewValue is the state the item is about to take; reading the list's CheckedItems
            // here would still give the old state. The feed is modified at once, so Cancel does
            // not undo it.
            if (e.NewValue == CheckState.Checked)
            {
                value = true;
            }
            else
            {
                value = false;
            }

            // Modify feed
            feed.HasNotification = value;
        }

        #endregion

        #region Misc Tab

        /// <summary>
        /// Any toggle sets the flag, even one that returns the box to its loaded value; OK then
        /// writes the current state again, which leaves the Run entry as it is.
        /// </summary>
        private void checkBoxStartOnSystem_CheckedChanged(object sender, EventArgs e)
        {
            // The registry is updated when OK is pressed, so Cancel leaves it as it was.
            m_StartOnLoginChanged = true;
        }

        /// <summary>
        /// Adds / Removes to system startup
        /// </summary>
        private void SetToStartOnLogin(bool value)
        {
            // The per-user Run key launches each named value's command at login; it is opened
            // writable so the value can be set or removed.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

            if (value == true)
            {
                // The path is quoted so that an install path containing spaces is read as one
                // command.
                key.SetValue("Crayfish", "\"" + Application.ExecutablePath + "\"");
            }
            else
            {
                // Passing false makes the delete a no-op when the value is not there, so unticking
                // twice does not throw.
                key.DeleteValue("Crayfish", false);
            }

            key.Close();
        }

        private void checkBoxEnableReader_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEnableReader.Checked == true)
            {
                labelReader1.Enabled = true;
                labelReader2.Enabled = true;
                numericUpDownFeedTreeWidth.Enabled = true;
            }
            else
            {
                labelReader1.Enabled = false;
                labelReader2.Enabled = false;
                numericUpDownFeedTreeWidth.Enabled = false;
            }
            // Marks that OK must call InitReadingPanel. It is set on every toggle, including one
            // back to the original value.
            m_EnableReaderChanged = true;
        }
        #endregion

        private void checkBoxOnHoverShowSummary_CheckedChanged(object sender, EventArgs e)
        {
            m_TooltipModeChanged = true;
        }

        private void checkBoxDisableTooltips_CheckedChanged(object sender, EventArgs e)
        {
            // The summary option only matters while tooltips are shown, so it is greyed out when
            // they are disabled.
            if (checkBoxDisableTooltips.Checked == true)
            {
                checkBoxOnHoverShowSummary.Enabled = false;
            }
            else
            {
                checkBoxOnHoverShowSummary.Enabled = true;
            }

            // Both tooltip boxes share this flag, so OK reapplies the tooltip status and redraws
            // the feed display if either one changed.
            m_TooltipModeChanged = true;
        }

        
    }
}
