/*
 * Runs the main window of a desktop feed reader: subscribed feeds are bold root nodes of a tree,
 * each article is a child node named by its URL, and a favorites root named "fav" always comes
 * first. Startup runs in a fixed order: constructor and InitApp, then OnLoad and Load, then Shown,
 * which checks the licence and only then calls OnShownInit to load the feed manager, so most
 * handlers depend on Shown having finished. A timer, F5 and a menu item start SyncAllFeeds on
 * worker threads, which send status and tree updates back through Invoke and use a locked flag so
 * only one sync runs. Searching replaces the tree with results and keeps the old roots in
 * SearchManager until ClearSearch puts them back, while hide-read mode moves read article nodes
 * into TreeViewHelper.ReadNodesHidden and back. Feeds, favorites and tree state are saved when the
 * window closes and when the session ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NReadability;
using System.Collections.Generic;
using Crayfish.Properties;
using System.Diagnostics;
using System.Speech.Synthesis;
using System.Linq;
namespace Crayfish
{
   /// <summary>
   /// The form also implements IMainWindowClient, and it passes itself to FeedManager.Load,
   /// RecommendedFeedsDialog, LicenceDialog and ScriptingMethods. Those objects call back through
   /// the explicit interface members further down to mark articles, add favorites, refresh the tree
   /// or set sync flags.
   /// </summary>
   public class MainWindow : Form , IMainWindowClient
   {
      #region global variables
      /// <summary>
      /// Stays null until OnShownInit loads it. Every handler that reads it therefore depends on
      /// the Shown event having run, and SaveSettingsAndFeeds is skipped when the licence check
      /// closes the window before that point.
      /// </summary>
      private IFeedManager m_FeedManager;
      private int m_FeedCount;
      private string m_Path;
      private System.Windows.Forms.Timer m_Timer;
      private SearchManager m_SearchManager;
      /// <summary>
      /// NODEIMAGESTAR is index 0, the star image in imageListFavorite, and is given only to the
      /// favorites root. NONODEIMAGE is set as the tree's default and selected image index for
      /// every other node.
      /// </summary>
      private const int NONODEIMAGE = 3;
      private const int NODEIMAGESTAR = 0;
      /// <summary>
      /// Keeps the names of expanded roots between runs: SaveSettingsAndFeeds calls Save(FeedTree),
      /// and OnShownInit reads the list back with LoadState and expands the matching roots.
      /// </summary>
      private TreeViewState m_TreeState;
      /// <summary>
      /// Set by the two-argument constructor after InitApp. OnShownInit reads it and opens the
      /// add-feed dialog with this URL already filled in.
      /// </summary>
      private string m_OnLaunchAddUrl;
      private RegistryManager m_RegistryManager;
      /// <summary>
      /// Names of the roots the user expanded during this session. AfterExpand adds a name and
      /// AfterCollapse removes it, and RefreshFeedDisplay replays the list after each rebuild so
      /// expanded feeds stay open.
      /// </summary>
      private List<string> m_RuntimeExpansionMemoryList;
      /// <summary>
      /// Set to false while RefreshFeedDisplay rebuilds and replays expansion. Without it, the
      /// Expand and Collapse calls made by the rebuild would fire AfterExpand and AfterCollapse and
      /// change the list as it is being replayed.
      /// </summary>
      private bool m_CanModifyRuntimeExpansionMemoryList = true;
      /// <summary>
      /// True from the first search keystroke until ClearSearch runs. While it is set, SyncAllFeeds
      /// and RefreshFeed do nothing, expansion memory is frozen, and favorites are added to the
      /// backed-up favorites root instead of the live tree.
      /// </summary>
      private bool m_SearchActive = false;
      private IScriptManager m_ScriptManager;
      /// <summary>
      /// Set only when the licence dialog closes without a valid licence. SaveSettingsAndFeeds
      /// checks it so that closing the window does not try to save through a feed manager that was
      /// never loaded.
      /// </summary>
      private bool m_NoLicenceUserCancel = false;
      /// <summary>
      /// Shared by SetStatusLeftText and SyncAllFeeds: the text shown before a sync starts is kept
      /// here and written back when the sync ends.
      /// </summary>
      private string m_OldStatusBarLeftText;
      /// <summary>
      /// These delegate types let worker threads run the matching UI methods through
      /// Control.Invoke. Each has the same signature as the method it wraps.
      /// </summary>
      private delegate void SetStatusLeftTextCallback(string text);
      private delegate void RefreshFeedDisplayCallback();
      private delegate void SetStatusRightTextCallback(string text);
      private delegate void SetNotificationMessageCallback(string text);
      /// <summary>
      /// Read and set together under m_SyncLock at the start of SyncAllFeeds and cleared at its
      /// end. MainWindow_FormClosing waits while it is true.
      /// </summary>
      private bool m_IsSyncOnGoing = false;
      private readonly object m_SyncLock = new object();
      private ToolTip m_ClearSearchToolTip = new ToolTip();
      /// <summary>
      /// Set just before the final save. After that, RefreshFeedDisplay returns immediately, so a
      /// sync that finishes late does not rebuild a tree that is closing.
      /// </summary>
      private bool m_FormClosing = false;
      /// <summary>
      /// Turned off around every place where code itself writes textBoxSearch.Text, such as the
      /// "Type to search" placeholder. This stops textBoxSearch_TextChanged from starting a search
      /// on text the user did not type.
      /// </summary>
      private bool m_CanSearch = true;
      private FormWindowState m_LastWindowStateBeforeMinimize;
      /// <summary>
      /// Set through IMainWindowClient.SetSyncIsOnGoingFlag by code outside this class. Like
      /// m_IsSyncOnGoing, MainWindow_FormClosing waits until it is false before saving.
      /// </summary>
      private bool m_IsCustomFeedSyncOnGoing = false;
      /// <summary>
      /// One instance is passed to feeds, the feed manager, combined search feeds and the script
      /// manager. This class raises its add, remove, mark-as-read and favorite events after each
      /// matching change.
      /// </summary>
      private ScriptingEvents m_ScriptingEvents;
      /// <summary>
      /// Clears the right status panel 1500 ms after StartStopWebServerForFeed shows the "copied to
      /// clipboard" message. Its tick handler stops it again, so each Start gives a single tick.
      /// </summary>
      private System.Windows.Forms.Timer m_TimerStatusBar;
      private string m_LastStatusBarTextBeforeLoadingToReader;
      /// <summary>
      /// The HTML last extracted by OpenInBrowser. The Back toolbar button loads this string into
      /// the reader again instead of using browser history.
      /// </summary>
      private string m_LastArticleDocumentHtml = "";
      /// <summary>
      /// Filled during a search in hide-read mode with the parent nodes that got hidden read
      /// articles back. It is then handed to SearchManager.SetBackupReadNodes so ClearSearch can
      /// restore those parents.
      /// </summary>
      private List<TreeNode> m_TemporaryReadNodes = new List<TreeNode>();
      private static int WM_QUERYENDSESSION = 0x0011;
      /// <summary>
      /// Set by WndProc when the session-end query arrives.
      /// </summary>
      private static bool m_SystemShutdown = false;
      #endregion //#region global variables
      private System.Windows.Forms.Timer m_TrialValidTimer;
      /// <summary>
      /// Created in MainWindow_Shown. The trial timer and the Register menu item use it afterwards,
      /// so both depend on Shown having run.
      /// </summary>
      private LicenceManager m_LicenceManager;

      #region constructor & initializing
      public MainWindow(string path)
      {
         // All control setup happens in InitApp. Feed data is not loaded until the window is
         // shown.
         InitApp(path);
      } //MainWindow

      public MainWindow(string path, string url)
      {
         InitApp(path);
         // Stored after InitApp because InitApp does not touch it. It is only read later, in
         // OnShownInit.
         m_OnLaunchAddUrl = url;
      } //MainWindow

      public void SetFeedTreeArticleLines()
      {
         FeedTree.ShowLines = Settings.Default.ShowArticleLines;
      } //SetFeedTreeArticleLines()
      /// <summary>
      /// Chooses between two layouts depending on whether the internal reader is enabled.
      /// OnShownInit calls it once the feeds are displayed.
      /// </summary>
      public void InitReadingPanel()
      {
         webBrowserReader.Visible = Settings.Default.InternalReaderEnabled;
         // Both layouts use the client height minus 53. For example, a client height of 538 gives
         // 485, which is the tree height the designer sets.
         int height = ClientSize.Height - 53;
         if (!webBrowserReader.Visible)
         {
            // Without the reader, the tree fills the full client width, is anchored on all sides,
            // and the reader-only toolbar buttons are turned off.
            FeedTree.Width = ClientSize.Width;
            FeedTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FeedTree.BorderStyle = BorderStyle.None;
            FeedTree.Height = height;
            toolBarButtonOpenInExternalBrowser.Enabled = false;
            toolBarButtonCopyArticleText.Enabled = false;
            toolBarButtonPrint.Enabled = false;
            toolBarButtonNext.Enabled = false;
            toolBarButtonBack.Enabled = false;
         }
         else
         {
            FeedTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            // With the reader, the tree keeps the saved width and is anchored on the left. The
            // reader fills the rest: a client width of 982 with a tree width of 430 puts the
            // reader at x = 430 with width 552.
            FeedTree.Width = Settings.Default.FeedTreeWidth;
            FeedTree.Height = height;
            FeedTree.BorderStyle = BorderStyle.FixedSingle;
            webBrowserReader.Location = new Point(FeedTree.Width, FeedTree.Location.Y);
            webBrowserReader.Height = height;
            webBrowserReader.Width = ClientSize.Width - FeedTree.Width;
            webBrowserReader.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            toolBarButtonOpenInExternalBrowser.Enabled = true;
            toolBarButtonCopyArticleText.Enabled = true;
            toolBarButtonPrint.Enabled = true;
            toolBarButtonNext.Enabled = true;
            toolBarButtonBack.Enabled = true;
         }
         webBrowserReader.IsWebBrowserContextMenuEnabled = false;
         // Loads index.html from the application folder so the reader pane shows a page before any
         // article is opened.
         webBrowserReader.Navigate(Application.StartupPath + "\\index.html");
      } //InitReadingPanel()
        //InitApp
      private void InitApp(string path)
      {
         //The form initalizer of Visual studio
         InitializeComponent();
         // The controls only exist after InitializeComponent, so every line below depends on it
         // running first.
         FeedTree.Font = SystemFonts.MessageBoxFont;
         m_Path = path;
         m_RegistryManager = new RegistryManager(path);
         // Feed and article commands start disabled. Selecting a node turns the right ones on
         // again through HandleTreeViewSelection and FeedTree_NodeMouseClick.
         DisableButtonsAndMenus();
         statusBarPanelLeft.Text = " ";
         FeedTree.ContextMenu = ContextMenuItems;
         m_Timer = new System.Windows.Forms.Timer();
         // The refresh timer is configured here but not started. OnShownInit starts it once feeds
         // are loaded, because each tick begins a full sync through m_FeedManager.
         m_Timer.Interval = GetCurrentMilliSecondsFromSettings();
         m_Timer.Tick += new EventHandler(m_Timer_Tick);
         m_SearchManager = new SearchManager();
         FeedTree.ImageIndex = NONODEIMAGE;
         FeedTree.SelectedImageIndex = NONODEIMAGE;
         toolBarButtonStar.Enabled = false;
         toolBarButtonCreateFromSearch.Enabled = false;
         m_TreeState = new TreeViewState(m_Path);
         m_RuntimeExpansionMemoryList = new List<string>();
         // Applies the "explorer" visual theme to the tree through the native SetWindowTheme call
         // on its handle.
         NativeMethods.SetWindowTheme(FeedTree.Handle, "explorer", null);
         notifyIconCrayfish.ContextMenu = contextMenuTray;
         // Balloon notifications go through this tray icon, so it is shown when either
         // minimize-to-tray or new-article notification is on, and hidden otherwise.
         // menuItemProperties_Click applies the same rule after the settings change.
         if (Settings.Default.MinimizeToTray || Settings.Default.NewArticleNotification)
         {
            notifyIconCrayfish.Visible = true;
         }
         else
         {
            notifyIconCrayfish.Visible = false;
         }
         m_ScriptingEvents = new ScriptingEvents();
         m_TimerStatusBar = new System.Windows.Forms.Timer();
         m_TimerStatusBar.Interval = 1500;
         m_TimerStatusBar.Tick += new EventHandler(m_TimerStatusBar_Tick);
         this.Font = SystemFonts.MessageBoxFont;
         // With scripts off, the whole script menu is hidden. menuItemAdvanced_Popup disables its
         // two items again as a second check.
         if (!Settings.Default.ActivateScripts)
         {
            menuItemAdvanced.Visible = false;
         }
         SetFeedTreeArticleLines();
         SetToolTipStatus(Settings.Default.DisableTooltips);
         m_TrialValidTimer = new System.Windows.Forms.Timer();
         // 800000 × 18 = 14,400,000 ms. The timer is started at the end of OnShownInit, so the
         // licence is checked again only while the window is running.
         m_TrialValidTimer.Interval = 800000 * 18; //4 hours
         m_TrialValidTimer.Tick += new EventHandler(m_TrialValidTimer_Tick);
      } //InitApp

      /// <summary>
      /// Takes the DisableTooltips setting directly: true turns node tool tips off and false turns
      /// them on. RefreshFeedDisplay separately skips filling ToolTipText when tips are disabled.
      /// </summary>
      public void SetToolTipStatus(bool disable)
      {
         if (disable)
         {
            FeedTree.ShowNodeToolTips = false;
         }
         else
         {
            FeedTree.ShowNodeToolTips = true;
         }
      } //SetToolTipStatus()
      /// <summary>
      /// Adds a flat, borderless clear-search button inside the search box before the base Load
      /// event runs. MainWindow_Load then applies the saved window bounds.
      /// </summary>
      protected override void OnLoad(EventArgs e)
      {
         Button btn = new Button();
         btn.FlatStyle = FlatStyle.Flat;
         btn.FlatAppearance.BorderSize = 0;
         btn.FlatAppearance.MouseOverBackColor = Color.Transparent;
         btn.FlatAppearance.MouseDownBackColor = Color.Transparent;
         btn.MouseHover += new System.EventHandler(ClearSearchButton_MouseHover);
         btn.Click += new System.EventHandler(ClearSearchButton_Click);
         // The button is 25 wide and 2 pixels taller than the box's client area. It sits at x =
         // box width − 25, y = −1, so it fills the right end of the box.
         btn.Size = new Size(25, textBoxSearch.ClientSize.Height + 2);
         btn.Location = new Point(textBoxSearch.ClientSize.Width - btn.Width, -1);
         btn.Cursor = Cursors.Default;
         btn.Image = imageListButtons.Images["broom.png"];
         btn.Cursor = System.Windows.Forms.Cursors.Hand;
         this.textBoxSearch.Controls.Add(btn);
         // Sends a message to the search box's native window with the button width in the high 16
         // bits of the last parameter. For a 25-wide button that value is 25 << 16 = 1,638,400.
         NativeMethods.SendMessage(textBoxSearch.Handle, 0xd3, (IntPtr)2, (IntPtr)(btn.Width << 16));
         // The base call raises Load, so MainWindow_Load runs only after the button exists.
         base.OnLoad(e);
      } //OnLoad
      #endregion

      //ClearSearch
      private void ClearSearch()
      {
         // Does nothing when no search is active, so FeedTree_NodeMouseClick and the Escape key
         // can call it freely.
         if (m_SearchActive)
         {
            this.SuspendLayout();
            // Turned off while the placeholder text is written, so textBoxSearch_TextChanged does
            // not start a new search, and turned on again as the last step.
            m_CanSearch = false;
            textBoxSearch.ForeColor = Color.Gray;
            textBoxSearch.Text = "Type to search";
            List<string> VisitedNodesToDelete = new List<string>();
            foreach (TreeNode CurrentNode in FeedTree.Nodes)
            {
               foreach (TreeNode ChildNode in CurrentNode.Nodes)
               {
                  if (m_FeedManager.VisitedItems.ContainsKey(ChildNode.Name))
                  {
                     VisitedNodesToDelete.Add(ChildNode.Name);
                  }
               }
            }
            // The result nodes are dropped, and the roots saved by SearchManager are added back.
            // Any article under them found in VisitedItems is recolored, since it may have been
            // read during the search.
            FeedTree.Nodes.Clear();
            foreach (TreeNode node in m_SearchManager.OldNodes)
            {
               // The Contains check keeps a node that appears twice in the backup from being added
               // twice.
               if (!FeedTree.Nodes.Contains(node))
               {
                  foreach (TreeNode child in node.Nodes)
                  {
                     if (m_FeedManager.VisitedItems.ContainsKey(child.Name))
                     {
                        child.ForeColor = Color.BlueViolet;
                     }
                  }
                  FeedTree.Nodes.Add(node);
               }
            }
            // In hide-read mode, the parents that got hidden read articles back at search start
            // are restored as well, unless they are already in the tree.
            if (Settings.Default.HideReadItems)
            {
               foreach (TreeNode node in m_SearchManager.OldReadNodes)
               {
                  if (!FeedTree.Nodes.Contains(node))
                  {
                     FeedTree.Nodes.Add(node);
                  }
               }
            } //if
            // The backups are cleared only after the tree has been rebuilt from them. The next
            // search takes a fresh backup.
            m_SearchManager.ClearBackupNodes();
            FeedTree.Focus();
            // Restarts the periodic sync that textBoxSearch_TextChanged stopped when the search
            // began.
            m_Timer.Start();
            if (Settings.Default.HideReadItems)
            {
               // Read articles that were put back for the search are removed again. HideReadItems
               // also rebuilds ReadNodesHidden from the current tree.
               HideReadItems();
            }
            this.ResumeLayout();
            m_SearchActive = false;
            toolBarButtonCreateFromSearch.Enabled = false;
            m_CanSearch = true;
         }
      } //ClearSearch

      //ClearSearchButton_Click
      private void ClearSearchButton_Click(System.Object sender, EventArgs e)
      {
         ClearSearch();
      } //ClearSearchButton_Click

      //ClearSearchButton_MouseHover
      private void ClearSearchButton_MouseHover(System.Object sender, EventArgs e)
      {
         Button btn = (Button)sender;
         int showDelayMilliseconds = 800;
         m_ClearSearchToolTip.InitialDelay = 0;
         // The tool tip appears 20 pixels in from the button's left edge, just below it, and stays
         // for 800 ms.
         m_ClearSearchToolTip.Show("Click to clear search (ESC)", btn, 20, btn.Height, showDelayMilliseconds);
      } //ClearSearchButton_MouseHover

      //Handle session end events
      protected override void WndProc(ref Message m)
      {
         // On the session-end query, feeds, tree state and window settings are saved at once. The
         // message is then passed to the base class, which gives the answer.
         if (m.Msg == WM_QUERYENDSESSION)
         {
            m_SystemShutdown = true;
            SaveSettingsAndFeeds();
            SaveProperties();
         }
         base.WndProc(ref m);
      } //WndProc

      //GetCurrentMilliSecondsFromSettings
      private int GetCurrentMilliSecondsFromSettings()
      {
         // The interval is in minutes, and fractions are allowed, since it is a double.
         double intervalMinutes = Settings.Default.FeedRefreshInterval;

         // Values below 5 are raised to 5 and written back to the settings. For example, 2 becomes
         // 5, which is 300,000 ms, and 7.5 stays and gives 450,000 ms.
         if (intervalMinutes < 5)
         {
            intervalMinutes = 5;
            Settings.Default.FeedRefreshInterval = 5;
         }
         return (int)TimeSpan.FromMinutes(intervalMinutes).TotalMilliseconds;
      } //GetCurrentMilliSecondsFromSettings

      //InitFavoriteNodes
      private void InitFavoriteNodes()
      {
         // Builds the favorites root, which RefreshFeedDisplay always adds first, so it sits at
         // index 0.
         TreeNode parentNode = new TreeNode();
         parentNode.NodeFont = new Font(FeedTree.Font, FontStyle.Bold);
         // MarkAsFavorite and IMainWindowClient.MarkAsFavorite find this root by comparing Text to
         // this exact string, trailing spaces included. Changing it here breaks those lookups.
         parentNode.Text = "Favorites         ";
         // Other code recognises the favorites root by the name "fav", and its children by their
         // parent's name.
         parentNode.Name = "fav";
         parentNode.ImageIndex = NODEIMAGESTAR;
         parentNode.SelectedImageIndex = NODEIMAGESTAR;
         foreach (var item in m_FeedManager.StarredItems)
         {
            TreeNode node = new TreeNode();
            // Favorite children are named by article URL, like article nodes. Nodes.Find(url,
            // true) therefore returns both the article and its favorite copy.
            node.Name = item.Url;
            node.Text = item.Title;
            parentNode.Nodes.Add(node);
         }
         FeedTree.Nodes.Add(parentNode);
      } //InitFavoriteNodes

      //RefreshDisplayHelper
      private void RefreshDisplayHelper()
      {
         // A parameterless wrapper, because RefreshFeedDisplayCallback takes no arguments and a
         // delegate cannot bind to RefreshFeedDisplay's optional parameters.
         RefreshFeedDisplay();
      } //RefreshDisplayHelper

      //SetStatusLeftText
      private void SetStatusLeftText(string text)
      {
         // Saves the current text before replacing it, so SyncAllFeeds can put it back afterwards.
         m_OldStatusBarLeftText = statusBarPanelLeft.Text;
         statusBarPanelLeft.Text = text;
      } //SetStatusLeftText

      //SetStatusRightText
      private void SetStatusRightText(string text)
      {
         statusBarPanelRight.Text = text;
      } //SetStatusRightText

      //SetAndShowNotificationMessage
      private void SetAndShowNotificationMessage(string text)
      {
         // An empty text shows no balloon. SyncAllFeeds produces an empty text when none of the
         // feeds with new articles has notifications enabled. The balloon is shown for 5000 ms.
         if (text.Length > 0)
         {
            notifyIconCrayfish.BalloonTipTitle = "Crayfish";
            notifyIconCrayfish.BalloonTipText = text;
            notifyIconCrayfish.ShowBalloonTip(5000);
         }
      } //SetAndShowNotificationMessage

      //ResetStatusLeftText
      private void ResetStatusLeftText(string text)
      {
         // Unlike SetStatusLeftText, this does not save the previous text, so putting back the
         // saved value does not overwrite it.
         statusBarPanelLeft.Text = text;
      } //ResetStatusLeftText

      //SyncAllFeeds
      private void SyncAllFeeds()
      {
         // Runs on a new worker thread started by the timer, F5, the Refresh All menu item or
         // startup. It does nothing while a search is active, because the tree then holds search
         // results.
         if (m_SearchActive == false)
         {
            bool isSyncOnGoing;
            lock (m_SyncLock) //The timer, F5 and the menu start their syncs on threads of their own
            {
               // The flag is read and set in one locked step. If two triggers arrive together,
               // only the first one syncs and the second sees true and returns.
               isSyncOnGoing = m_IsSyncOnGoing;
               m_IsSyncOnGoing = true;
            }
            if (isSyncOnGoing == false)
            {
               // From a worker thread, the status text is set through Invoke on the UI thread. The
               // else branch does the same save-and-set directly for a call made on the UI thread.
               if (MainStatusBar.InvokeRequired)
               {
                  SetStatusLeftTextCallback statusBarCallback = new SetStatusLeftTextCallback(this.SetStatusLeftText);
                  this.Invoke(statusBarCallback, new object[] { "Syncing all feeds..." });
               }
               else
               {
                  m_OldStatusBarLeftText = statusBarPanelLeft.Text;
                  statusBarPanelLeft.Text = "Syncing all feeds...";
               }
               try
               {
                  // RefreshAll returns one entry for each feed that got articles it did not have
                  // before. Null or an empty list means there is nothing to announce.
                  List<NonCachedItem> nonCachedItems = m_FeedManager.RefreshAll();
                  if (Settings.Default.NewArticleNotification)
                  {
                     string messageText = "";
                     int articleCount = 0;
                     if (nonCachedItems != null && nonCachedItems.Count > 0)
                     {
                        foreach (var item in nonCachedItems)
                        {
                           if (item.HasNotificationEnabled)
                           {
                              // Each feed with notifications enabled adds one line, and
                              // articleCount adds up the numbers. For example, feeds with 3 and 2
                              // new articles give two lines and a count of 5, which is spoken as
                              // "5 new articles available".
                              messageText += item.GetTruncatedFeedTitle() + ": " + item.ArticleCount
                                          + " new articles" + Environment.NewLine;
                              articleCount += item.ArticleCount;
                           }
                        }
                        if (this.InvokeRequired)
                        {
                           SetNotificationMessageCallback notificationMessageCallback = new SetNotificationMessageCallback(this.SetAndShowNotificationMessage);
                           this.Invoke(notificationMessageCallback, new object[] { messageText });
                        }
                        else
                        {
                           SetAndShowNotificationMessage(messageText);
                        }
                        // Speech happens only when at least one feed added a line, so feeds with
                        // notifications off stay silent.
                        if (Settings.Default.SpokenNotifications && messageText.Length > 0)
                        {
                           NotificationSynthesis.Speak(articleCount + " new articles available");
                        }
                     }
                  }
               }
               catch (Exception e)
               {
                  // Any exception from the refresh is written to the console and swallowed. The
                  // status text is still restored, the tree rebuilt and the flag cleared.
                  Console.Write(e.Message);
               }
               if (MainStatusBar.InvokeRequired)
               {
                  SetStatusLeftTextCallback statusBarCallback = new SetStatusLeftTextCallback(this.ResetStatusLeftText);
                  this.Invoke(statusBarCallback, new object[] { m_OldStatusBarLeftText });
               }
               else
               {
                  statusBarPanelLeft.Text = m_OldStatusBarLeftText;
               }
               if (FeedTree.InvokeRequired)
               {
                  // The tree is rebuilt on the UI thread through the parameterless
                  // RefreshDisplayHelper.
                  RefreshFeedDisplayCallback feedUpdateDelegate = new RefreshFeedDisplayCallback(this.RefreshDisplayHelper);
                  this.Invoke(feedUpdateDelegate);
               }
               else
               {
                  RefreshFeedDisplay();
               }
               // Cleared last, after the tree rebuild, so the next trigger can start a sync.
               // MainWindow_FormClosing waits for this value.
               m_IsSyncOnGoing = false;
            }
         }
      } //SyncAllFeeds

      //m_Timer_Tick
      private void m_Timer_Tick(object sender, EventArgs e)
      {
         // Each tick starts its own thread so the UI stays responsive. A tick that arrives during
         // a running sync finds the flag set and does nothing.
         Thread t = new Thread(new ThreadStart(SyncAllFeeds));
         t.Start();
      } //m_Timer_Tick

      //m_TrialValidTimer_Tick
      private void m_TrialValidTimer_Tick(object sender, EventArgs e)
      {
         // Every four hours, once the trial has ended, the licence is checked again. If it is
         // still not valid after the dialog, the window closes.
         if (m_LicenceManager.IsTrialStillValid() == false)
         {
            if (m_LicenceManager.CheckIsValidLicence() == false)
            {
               LicenceDialog licenceDialog = new LicenceDialog(m_LicenceManager, "Trial expired. Type your licence code below.", true, this);
               licenceDialog.ShowDialog();
               if (m_LicenceManager.CheckIsValidLicence() == false)
               {
                  Close();
               }
            }
         }
      } //m_TrialValidTimer_Tick



      //DisableButtonsAndMenus
      private void DisableButtonsAndMenus()
      {
         // Turns off feed-level commands. It is called after rebuilds, after a feed is removed,
         // and when a non-feed node is selected. Selection handlers turn on only what the new node
         // supports.
         this.toolBarButtonRefresh.Enabled = false;
         this.toolBarButtonRemove.Enabled = false;
         this.menuItemRefresh.Enabled = false;
         this.menuItemRemove.Enabled = false;
         this.toolBarButtonStar.Enabled = false;
         this.menuItemFetchFeed.Enabled = false;
         this.toolBarButtonOpenBrowser.Enabled = false;
         this.toolBarButtonCopyUrl.Enabled = false;
         this.menuItemMarkFeedAsRead.Enabled = false;
      } //DisableButtonsAndMenus

      //MainToolBar_ButtonClick
      private void MainToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
      {
         string buttonName = e.Button.Name;
         // Buttons are told apart by the Name strings set in InitializeComponent, so renaming a
         // button there requires the same change here.
         switch (buttonName)
         {
            case "toolBarButtonAdd":
               AddFeed();
               break;
            case "toolBarButtonRemove":
               RemoveFeed();
               break;
            case "toolBarButtonRefresh":
               RefreshFeed(Settings.Default.ArticlesToFetch);
               break;
            case "toolBarButtonAsRead":
               // Pushed is read as the new toggle state: not pushed shows read articles again,
               // pushed hides them. HideReadItems is then stored to match, so it persists.
               if (!e.Button.Pushed)
               {
                  ShowReadItems();
                  Settings.Default.HideReadItems = false;
               }
               else
               {
                  HideReadItems();
                  Settings.Default.HideReadItems = true;
               }
               break;
            case "toolBarButtonStar":
               MarkAsFavorite();
               // The star stays off after marking until a different article is selected.
               this.toolBarButtonStar.Enabled = false;
               break;
            case "toolBarButtonOpenBrowser":
               OpenInBrowser();
               break;
            case "toolBarButtonCopyUrl":
               CopyLink();
               break;
            case "toolBarButtonExpand":
               ExpandAll();
               break;
            case "toolBarButtonCollapse":
               CollapseAll();
               break;
            case "toolBarButtonCreateFromSearch":
               {
                  this.Cursor = Cursors.WaitCursor;
                  CreateFeedFromSearchResults();
                  this.Cursor = Cursors.Default;
                  break;
               }
            case "toolBarButtonOpenInExternalBrowser":
               OpenInExternalBrowser();
               break;
            case "toolBarButtonCopyArticleText":
               // Selects the whole reader document, copies it to the clipboard, and then clears
               // the selection, so the article text is copied without leaving anything
               // highlighted.
               webBrowserReader.Document.ExecCommand("SelectAll", false, null);
               webBrowserReader.Document.ExecCommand("Copy", false, null);
               webBrowserReader.Document.ExecCommand("UnSelect", false, null);
               break;
            case "toolBarButtonPrint":
               try
               {
                  webBrowserReader.ShowPrintDialog();
               }
               catch (Exception e1)
               {
                  // A print failure is shown in an error box instead of stopping the handler.
                  MyMessageBoxError messageBox = new MyMessageBoxError(e1.Message, e1.StackTrace);
                  messageBox.ShowDialog(this);
               }
               break;
            case "toolBarButtonNext":
               webBrowserReader.GoForward();
               break;
            case "toolBarButtonBack":
               // Back loads the HTML saved by OpenInBrowser again instead of browsing history,
               // because articles are placed into the reader through DocumentText.
               webBrowserReader.DocumentText = m_LastArticleDocumentHtml;
               break;
         } //switch
      } //MainToolBar_ButtonClick

      //CreateFeedFromSearchResults
      private void CreateFeedFromSearchResults()
      {
         try
         {
            // Works only during a search: the current roots are the feeds that matched, and their
            // URLs become the sources of a new combined search feed.
            if (m_SearchActive)
            {
               CreateCustomFeedDialog customFeedDlg = new CreateCustomFeedDialog();
               if (customFeedDlg.ShowDialog() == DialogResult.OK)
               {
                  this.Cursor = Cursors.WaitCursor;
                  statusBarPanelRight.Text = "Creating feed " + customFeedDlg.Title + "...";
                  List<string> feedUrls = new List<string>();
                  string title = "";
                  // The search text is read before ClearSearch replaces it with the placeholder,
                  // so this order must stay.
                  string searchString = textBoxSearch.Text.Trim();
                  foreach (TreeNode node in FeedTree.Nodes)
                  {
                     if (node.Name != "fav")
                     {
                        if (node.Level == 0)
                        {
                           // Root names are feed titles, so the title finds the Feed. Combined
                           // search feeds are skipped, so only ordinary feed URLs are collected.
                           Feed feed = m_FeedManager.GetFeedByTitle(node.Name);
                           if (feed.IsCustomSearchFeed == false)
                           {
                              feedUrls.Add(feed.Url);
                           }
                        }
                     }
                  }
                  // The search is cleared only after the result roots have been read, because
                  // ClearSearch replaces the tree contents with the backed-up roots.
                  ClearSearch();
                  title = customFeedDlg.Title.Trim();
                  foreach (TreeNode item in FeedTree.Nodes)
                  {
                     // " (Copy)" is added each time a restored root name equals the current title.
                     // For example, "News" becomes "News (Copy)" when a feed named "News" exists.
                     if (item.Name.Equals(title))
                     {
                        title += " (Copy)";
                     }
                  }
                  // The combined feed receives the collected URLs, the search text, the final
                  // title, the configured article count, a new GUID string and the shared
                  // scripting events.
                  Feed feedCopy = new Feed(new CombinedSearchFeed(feedUrls, searchString, title, Settings.Default.ArticlesToFetch, Guid.NewGuid().ToString(), m_ScriptingEvents));
                  m_FeedManager.Add(feedCopy);
                  // Passing the new feed makes the rebuild select and expand it instead of
                  // replaying the remembered expansion state.
                  RefreshFeedDisplay(true, feedCopy);
                  this.Cursor = Cursors.Default;
                  statusBarPanelRight.Text = "";
               }
            }
         }
         catch (Exception e)
         {
            MyMessageBoxError messageBox = new MyMessageBoxError(e.Message, e.StackTrace);
            messageBox.ShowDialog();
         }
      } //CreateFeedFromSearchResults

      //ExpandAll
      private void ExpandAll()
      {
         int index = 0;

         // The selection returns to the selected root, or to the first root when a child or
         // nothing was selected. For example, with an article under the third feed selected, the
         // index stays 0.
         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Level == 0)
            {
               index = FeedTree.SelectedNode.Index;
            }
         }
         FeedTree.ExpandAll();
         FeedTree.SelectedNode = FeedTree.Nodes[index];
      } //ExpandAll

      //CollapseAll
      private void CollapseAll()
      {
         int index = 0;

         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Level == 0)
            {
               index = FeedTree.SelectedNode.Index;
            }
         }
         FeedTree.CollapseAll();
         FeedTree.SelectedNode = FeedTree.Nodes[index];
      } //CollapseAll

      //ShowReadItems
      private void ShowReadItems()
      {
         // ReadNodesHidden maps a root name to the hidden article nodes and the child index each
         // one had. Clones are inserted, and the dictionary stays filled until HideReadItems
         // clears it.
         foreach (var hiddenNodes in TreeViewHelper.ReadNodesHidden)
         {
            foreach (var node in hiddenNodes.Value)
            {
               string root = hiddenNodes.Key;
               int offset = node.Value;
               TreeNode hiddenNode = node.Key;
               // Find searches the whole tree by name, so every node named like the root receives
               // a clone.
               foreach (TreeNode currentNode in this.FeedTree.Nodes.Find(root, true))
               {
                  // A stored index past the end is reduced to the child count. For example, index
                  // 7 under a root that now has 4 children inserts at 4, which is the end.
                  if (currentNode.Nodes.Count < offset)
                  {
                     offset = currentNode.Nodes.Count;
                  }
                  currentNode.Nodes.Insert(offset, (TreeNode)(hiddenNode.Clone()));

               }
            } //foreach (var node in hiddenNodes.Value.Keys)
         }
      } //ShowReadItems

      //HideReadItems
      private void HideReadItems()
      {
         // Rebuilds ReadNodesHidden from the tree: for each visited URL it scans every item of
         // every feed, and for each match it records and then removes the tree nodes carrying that
         // URL.
         this.Cursor = Cursors.WaitCursor;
         TreeViewHelper.ReadNodesHidden.Clear();
         List<TreeNode> nodesToRemove = new List<TreeNode>();
         foreach (var visitedItem in m_FeedManager.VisitedItems)
         {
            foreach (var feed in m_FeedManager.Feeds)
            {
               foreach (FeedItem feedItem in feed.Items)
               {
                  if (feedItem.Url.Equals(visitedItem.Key))
                  {
                     foreach (var node in this.FeedTree.Nodes.Find(feedItem.Url, true))
                     {
                        // Entries under the favorites root are never hidden.
                        if (node.Parent.Name != "fav")
                        {
                           // The recorded index is taken before any node is removed, so it is the
                           // position in the full child list that ShowReadItems later restores.
                           TreeViewHelper.AddNodeToReadNodes(node.Parent.Name, node, node.Index);
                           nodesToRemove.Add(node);
                        }
                     }
                  }
               }
            }
         }
         // Nodes are removed only after the scan, so the recorded indexes and the Find results are
         // not disturbed while the scan runs.
         foreach (TreeNode node in nodesToRemove)
         {
            node.Remove();
         }
         this.Cursor = Cursors.Default;
      } //HideReadItems

      //AddFeed
      private void AddFeed(string url = null)
      {
         // When called with a URL, the dialog opens with it filled in; OnShownInit does this for a
         // URL given at launch.
         AddFeedDialog addDlg = new AddFeedDialog(m_FeedManager);
         bool refresh = false;
         Feed feed = null;
         if (url != null)
         {
            addDlg.SetUrl(url);
         }
         if (addDlg.ShowDialog(this) == DialogResult.OK)
         {
            this.Cursor = Cursors.WaitCursor;
            try
            {
               // The feed is built from the dialog URL with the configured article count. If the
               // build or the Add throws, the error is shown, refresh stays false and no scripting
               // event is raised.
               feed = new Feed(addDlg.Url, Settings.Default.ArticlesToFetch, m_ScriptingEvents);
               m_FeedManager.Add(feed);
               refresh = true;
               m_ScriptingEvents.RaiseOnAddFeed(feed);
            }
            catch (Exception e)
            {
               string messageToDisplay = e.Message;
               string details = e.StackTrace;
               MyMessageBoxError messageBox = new MyMessageBoxError(messageToDisplay, details);
               messageBox.ShowDialog(this);
            }
         }
         // The dialog is disposed whether or not a feed was added.
         addDlg.Dispose();
         if (refresh == true)
         {
            // Only a successful add rebuilds the tree, and it selects and expands the new feed.
            RefreshFeedDisplay(true, feed);
         }
         this.Cursor = Cursors.Default;
      } //AddFeed

      //RemoveOneFeed
      public void RemoveOneFeed(string title)
      {
         // Assumes the selected node is this feed's root, because that node is what gets removed
         // from the tree. RemoveFeed makes sure of that before calling.
         Feed feed = m_FeedManager.GetFeedByTitle(title);
         // Read before Remove, because the feed's type decides the clean-up below.
         bool wasCustomFeed = feed.IsCustomSearchFeed;
         // Hidden read articles stored under this title are dropped so ShowReadItems cannot put
         // them back into a root that is gone.
         if (TreeViewHelper.ReadNodesHidden.ContainsKey(title))
         {
            TreeViewHelper.ReadNodesHidden.Remove(title);
         }
         m_FeedManager.Remove(feed);
         FeedTree.Nodes.Remove(FeedTree.SelectedNode);
         // For an ordinary feed, child nodes under any remaining root whose name matches one of
         // the feed's item URLs are removed as well, such as copies listed under a combined search
         // feed.
         if (!wasCustomFeed)
         {
            List<TreeNode> nodesThatBelongToTheFeed = new List<TreeNode>();
            foreach (TreeNode CurrentNode in FeedTree.Nodes)
            {
               foreach (TreeNode ChildNode in CurrentNode.Nodes)
               {
                  if ((ChildNode.Level != 0) && (ChildNode.Name != "fav"))
                  {
                     foreach (FeedItem item in feed.Items)
                     {
                        if (item.Url.Equals(ChildNode.Name))
                        {
                           nodesThatBelongToTheFeed.Add(ChildNode);
                        }
                     }
                  }
               }
            }
            // Removal waits until the scan is finished so the collections being enumerated do not
            // change during the loop.
            foreach (var item in nodesThatBelongToTheFeed)
            {
               item.Remove();
            }
         }
         if (FeedTree.Nodes.Count > 0)
         {
            // The first root, the favorites root, becomes selected. The buttons are then reset and
            // the status bar shows the new feed count.
            FeedTree.SelectedNode = FeedTree.Nodes[0];
         }
         DisableButtonsAndMenus();
         UpdateStatusbar(false);
         m_ScriptingEvents.RaiseOnRemoveFeed(feed);
      } //RemoveOneFeed

      //RemoveFeed
      private void RemoveFeed()
      {
         // Only a real feed root can be removed: no selection, article nodes and the favorites
         // root are ignored.
         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Name != "fav")
            {
               if (FeedTree.SelectedNode.Level == 0)
               {
                  string title = FeedTree.SelectedNode.Name;
                  // The registry setting decides whether a confirmation is asked first. Without it
                  // the feed is removed straight away.
                  if (m_RegistryManager.ShowRemoveFeedConfirmation)
                  {
                     MyMessageBoxAsk messageBoxAsk = new MyMessageBoxAsk("Do you want to remove \"" + title + "\"?", m_RegistryManager, true);
                     if (messageBoxAsk.ShowDialog(this) == DialogResult.Yes)
                     {
                        RemoveOneFeed(title);
                     }
                  }
                  else
                  {
                     RemoveOneFeed(title);
                  }
               } //if
            } //if
         } //if
      } //RemoveFeed

      //IMainWindowClient.Events
      ScriptingEvents IMainWindowClient.Events
      {
         get
         {
            return m_ScriptingEvents;
         }
      } //IMainWindowClient.Events

      //RefreshFeed.
      private void RefreshFeed(int max)
      {
         // Refreshes only the selected feed, on the UI thread, with up to max articles, then
         // rebuilds the tree. It does nothing during a search.
         try
         {
            if (m_SearchActive == false)
            {
               this.Cursor = Cursors.WaitCursor;
               // The root index is saved because RefreshFeedDisplay creates new nodes. The
               // selection is set again by position, which assumes the root order stays the same.
               int selectedIndex = FeedTree.SelectedNode.Index;
               Feed feed = m_FeedManager.GetFeedByTitle(FeedTree.SelectedNode.Name);
               string saveLeftStatusText = statusBarPanelLeft.Text; //Save old text
               statusBarPanelLeft.Text = "Syncing feed from " + feed.Title;
               // An ordinary feed refreshes from its own URL. A combined search feed gets the URLs
               // of every ordinary feed as its sources.
               if (feed.IsCustomSearchFeed == false)
               {
                  feed.RefreshOrCreate(null, feed.Url, max, m_ScriptingEvents);
               }
               else
               {

                  List<string> feedUrls = new List<string>();

                  foreach (Feed feed1 in m_FeedManager.Feeds)
                  {
                     if (feed1.IsCustomSearchFeed == false)
                     {
                        feedUrls.Add(feed1.Url);
                     }
                  }
                  feed.RefreshOrCreate(feedUrls, feed.Url, max, m_ScriptingEvents);
               }
               statusBarPanelLeft.Text = saveLeftStatusText; //Reset text
               RefreshFeedDisplay();
               FeedTree.Focus();
               FeedTree.SelectedNode = FeedTree.Nodes[selectedIndex];
               toolBarButtonRefresh.Enabled = true;
               toolBarButtonRemove.Enabled = true;
               this.Cursor = Cursors.Default;
            } //if
         }
         catch (Exception e)
         {
            // Any failure, including one from the selected node or the feed lookup, ends in this
            // error box, and the cursor and status text are left as they were.
            MyMessageBoxError messageBox = new MyMessageBoxError(e.Message, e.StackTrace);
            messageBox.ShowDialog(this);
         } //catch
      } //RefreshFeed

      //UpdateStatusbar.
      private void UpdateStatusbar(bool PossibleInternetConnectivityProblem)
      {
         // False shows the subscription count. True, which RefreshFeedDisplay passes when a feed
         // lost its title, shows the connection message instead.
         if (PossibleInternetConnectivityProblem == false)
         {
            m_FeedCount = m_FeedManager.FeedCount;
            statusBarPanelLeft.Text = "Subscribed feeds: " + m_FeedCount;
         } //if
         else
         {
            statusBarPanelLeft.Text = "Failed to update some feeds. Connection issue.";
         } //else
      } //UpdateStatusbar

      //RefreshFeedDisplay
      private void RefreshFeedDisplay(bool IsFeedBeingAdded = false, Feed FeedBeingAdded = null)
      {
         // Rebuilds the whole tree from m_FeedManager: the favorites root first, then one bold
         // root per feed with its articles. It does nothing once closing has started.
         if (!m_FormClosing)
         {
            // BeginUpdate and EndUpdate stop the tree from redrawing for every node added in
            // between.
            FeedTree.BeginUpdate();
            m_CanModifyRuntimeExpansionMemoryList = false;
            FeedTree.Nodes.Clear(); //Empty the tree
            InitFavoriteNodes();
            bool hasError = false;
            foreach (Feed feed in m_FeedManager.Feeds)
            {
               TreeNode parentNode = new TreeNode();
               if (!Settings.Default.DisableTooltips)
               {
                  parentNode.ToolTipText = feed.Description;
               }
               parentNode.NodeFont = new Font(FeedTree.Font, FontStyle.Bold);
               parentNode.Name = feed.Title;
               // Article nodes are named by URL and colored BlueViolet when visited, Blue
               // otherwise. Items listed in RemovedItems are left out.
               foreach (FeedItem item in feed.Items)
               {
                  TreeNode node = new TreeNode(item.Title);
                  if (!Settings.Default.DisableTooltips)
                  {
                     if (Settings.Default.ShowSummaryOnArticleTooltip)
                     {
                        node.ToolTipText = item.ArticleSummaryMini;
                     }
                     else
                     {
                        node.ToolTipText = "Article published: " + item.Published;
                     }
                  }
                  node.Name = item.Url;
                  if (m_FeedManager.VisitedItems.ContainsKey(item.Url))
                  {
                     node.ForeColor = Color.BlueViolet;
                  }
                  else
                  {
                     node.ForeColor = Color.Blue;
                  }
                  if (!m_FeedManager.RemovedItems.Contains(item.Url))
                  {
                     parentNode.Nodes.Add(node);
                  }
               }
               // A feed with no title gets no root. DoNotLoad makes the error show only once: the
               // first empty rebuild sets hasError and DoNotLoad, later ones find DoNotLoad
               // already true, and a rebuild with a title clears it again.
               if (feed.Title != null)
               {
                  parentNode.Text = feed.Title + "                    ";
                  feed.DoNotLoad = false;
                  FeedTree.Nodes.Add(parentNode);
               }
               else
               {
                  if (!feed.DoNotLoad)
                  {
                     hasError = true;
                     feed.DoNotLoad = true;
                  }
               }
            }
            // Every new root starts collapsed, so toggling each remembered name expands those
            // roots again. Names with no matching root are skipped.
            if (IsFeedBeingAdded == false)
            {
               foreach (string title in m_RuntimeExpansionMemoryList)
               {
                  if (FeedTree.Nodes.ContainsKey(title))
                  {
                     if (FeedTree.Nodes[title].IsExpanded == false)
                     {
                        FeedTree.Nodes[title].Expand();
                     }
                     else
                     {
                        FeedTree.Nodes[title].Collapse();
                     }
                  }
               }
            }
            else //No expanding/collapsing handling needed since user just added a feed, select the expanded feed.
            {
               if (FeedBeingAdded != null)
               {
                  FeedTree.SelectedNode = TreeViewHelper.GetRootTreeNodeByTitle(FeedTree, FeedBeingAdded.Title);
                  if (FeedTree.SelectedNode != null)
                  {
                     FeedTree.SelectedNode.Expand();
                  }
               }
            }
            // Expand and collapse events may update the memory list again from this point on.
            m_CanModifyRuntimeExpansionMemoryList = true;
            // The rebuild came from the feed data, so it contains read articles; they are hidden
            // again if the hide-read toggle is pushed.
            if (toolBarButtonAsRead.Pushed)
            {
               HideReadItems();
            }
            FeedTree.EndUpdate();
            UpdateStatusbar(hasError);
            // The old selected node no longer exists, so the selection-dependent commands are
            // turned off.
            DisableButtonsAndMenus();
         }
      } //RefreshFeedDisplay

      //FeedTree_NodeMouseClick
      private void FeedTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
      {
         if (e.Button == MouseButtons.Right)
         {
            FeedTree.SelectedNode = e.Node; //This will ensure the item in the feed is selected when you right click on it
         }
         // A feed root turns on refresh and remove. The favorites root and article nodes reset the
         // commands instead.
         if (e.Node.Level == 0) //The root nodes
         {
            if (e.Node.Name != "fav")
            {
               toolBarButtonRefresh.Enabled = true;
               toolBarButtonRemove.Enabled = true;
            }
            else
            {
               DisableButtonsAndMenus();
            }
         }
         else //Other than the root nodes, children
         {
            DisableButtonsAndMenus();
         }
         // The star is off for an article that is already a favorite and on for any other article
         // node. Root nodes never turn it on.
         FavoriteItem star = m_FeedManager.GetFavoriteByUrl(e.Node.Name);
         if (star != null)
         {
            if (m_FeedManager.StarredItems.Contains(star))
            {
               toolBarButtonStar.Enabled = false;
            }
            else
            {
               if (e.Node.Level != 0)
               {
                  toolBarButtonStar.Enabled = true;
               }
            }
         }
         else
         {
            if (e.Node.Level != 0)
            {
               if (e.Node.Name != "fav")
               {
                  toolBarButtonStar.Enabled = true;
               }
            }
         }
         // Clicking the tree with an empty search box puts the placeholder back without starting a
         // search, then ends the active search.
         if (textBoxSearch.Text == "")
         {
            m_CanSearch = false;
            textBoxSearch.ForeColor = Color.Gray;
            textBoxSearch.Text = "Type to search";
            m_CanSearch = true;
            ClearSearch();
         }
         // Copy and open work only on article nodes, because only their names are URLs.
         if ((e.Node.Name != "fav") && (e.Node.Level != 0))
         {
            toolBarButtonCopyUrl.Enabled = true;
            toolBarButtonOpenBrowser.Enabled = true;
         }
         else
         {
            toolBarButtonCopyUrl.Enabled = false;
            toolBarButtonOpenBrowser.Enabled = false;
         }
      } //FeedTree_NodeMouseClick

      //FeedTree_NodeMouseDoubleClick
      private void FeedTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
      {
         OpenInBrowser();
      } //FeedTree_NodeMouseDoubleClick

      //menuItemAdd_Click
      private void menuItemAdd_Click(object sender, EventArgs e)
      {
         AddFeed();
      } //menuItemAdd_Click

      //menuItemRemove_Click
      private void menuItemRemove_Click(object sender, EventArgs e)
      {
         RemoveFeed();
      } //menuItemRemove_Click

      //menuItemRefresh_Click
      private void menuItemRefresh_Click(object sender, EventArgs e)
      {
         RefreshFeed(Settings.Default.ArticlesToFetch);
      } //menuItemRefresh_Click

      //menuItemHideRead_Click
      private void menuItemHideRead_Click(object sender, EventArgs e)
      {
         // Checked is read before it is toggled. The menu check, the stored setting and the
         // toolbar toggle are then set to the same new state.
         if (menuItemHideRead.Checked) //Show read again
         {
            ShowReadItems();
            menuItemHideRead.Checked = false;
            Settings.Default.HideReadItems = false;
            toolBarButtonAsRead.Pushed = false;
         }
         else //Remove read
         {
            HideReadItems();
            menuItemHideRead.Checked = true;
            Settings.Default.HideReadItems = true;
            toolBarButtonAsRead.Pushed = true;
         }

      } //menuItemHideRead_Click

      //MenuItemFeed_Popup
      private void MenuItemFeed_Popup(object sender, EventArgs e)
      {
         // The hosting item starts disabled. For a feed root it is enabled and labelled Start or
         // Stop according to whether that feed's web server is running.
         menuItemHostOnWebServer.Enabled = false;
         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Level == 0) //The root nodes
            {
               menuItemRefresh.Enabled = true;
               if (FeedTree.SelectedNode.Name != "fav")
               {
                  menuItemRemove.Enabled = true;
                  menuItemRefresh.Enabled = true;
                  menuItemFetchFeed.Enabled = true;
                  menuItemMarkFeedAsRead.Enabled = true;
                  Feed customfeed = m_FeedManager.GetFeedByTitle(FeedTree.SelectedNode.Name);
                  if (!customfeed.WebServerRunning)
                  {
                     menuItemHostOnWebServer.Enabled = true;
                     menuItemHostOnWebServer.Text = "Start Hosting This Feed";
                  }
                  else if (customfeed.WebServerRunning)
                  {
                     menuItemHostOnWebServer.Enabled = true;
                     menuItemHostOnWebServer.Text = "Stop Hosting This Feed";
                  }
               }
               else
               {
                  this.menuItemRemove.Enabled = false;
                  this.menuItemRefresh.Enabled = false;
                  this.menuItemFetchFeed.Enabled = false;
                  this.menuItemMarkFeedAsRead.Enabled = false;
               }
            } //if
            else
            {
               DisableButtonsAndMenus();
            }
         } //if
         else
         {
            DisableButtonsAndMenus();
         }
         this.menuItemHideRead.Checked = Settings.Default.HideReadItems;
         // Creating a feed from search makes sense only while search results are shown.
         if (m_SearchActive)
         {
            this.menuItemCreateFeedFromSearch.Enabled = true;
         }
         else
         {
            this.menuItemCreateFeedFromSearch.Enabled = false;
         }
      } //MenuItemFeed_Popup

      //menuItemExit_Click
      private void menuItemExit_Click(object sender, EventArgs e)
      {
         Close();
      } //menuItemExit_Click

      //menuItemExportAsXml_Click
      private void menuItemExportAsXml_Click(object sender, EventArgs e)
      {
         ExportFeedsXmlDialog exportDlg = new ExportFeedsXmlDialog(m_FeedManager);
         // The feeds are written to the chosen path. A failure is shown in an error box and the
         // cursor is reset either way.
         if (exportDlg.ShowDialog(this) == DialogResult.OK)
         {
            string path = exportDlg.SelectedPath;
            this.Cursor = Cursors.WaitCursor;
            try
            {
               m_FeedManager.PreserveFeeds(path);
            }
            catch (Exception e1)
            {
               MyMessageBoxError messageBox = new MyMessageBoxError(e1.Message, e1.StackTrace);
               messageBox.ShowDialog(this);
            }
            this.Cursor = Cursors.Default;
         }
      } //menuItemExportAsXml_Click

      //OnShownInit
      private void OnShownInit()
      {
         // Loads the feeds first, because everything below uses m_FeedManager. The manager, tree,
         // menu, events and window are then stored in ScriptingMethods' static fields for scripts
         // to use.
         m_FeedManager = FeedManager.Load(this, m_Path, m_RegistryManager, m_ScriptingEvents);
         ScriptingMethods.m_FeedManager = m_FeedManager;
         ScriptingMethods.m_View = FeedTree;
         ScriptingMethods.m_Menu = mainMenu1;
         ScriptingMethods.m_Events = m_ScriptingEvents;
         ScriptingMethods.m_Client = this;
         // Removed items must be loaded before the first rebuild, which uses them to leave removed
         // articles out.
         m_FeedManager.ReloadRemovedItems(m_Path);
         RefreshFeedDisplay();
         if (Settings.Default.HideReadItems)
         {
            HideReadItems();
            toolBarButtonAsRead.Pushed = true;
         }
         // Expanding these roots fires AfterExpand, which is allowed to update memory here, so the
         // roots expanded at the last close also go back into the session's expansion list.
         List<string> list = m_TreeState.LoadState();
         foreach (string item in list)
         {
            foreach (TreeNode node in FeedTree.Nodes)
            {
               if (node.Name.Equals(item))
               {
                  node.Expand();
               }
            }
         }
         // The launch URL is handled only after the tree exists, so adding it can select and
         // expand the new feed.
         if (m_OnLaunchAddUrl != null)
         {
            AddFeed(m_OnLaunchAddUrl);
         }
         // From this point the timer starts background syncs.
         m_Timer.Start();
         if (m_RegistryManager.ShowRecommendedFeedsOnStartUp)
         {
            // The dialog is centered over an area 437 wide and 421 high. For example, a window at
            // x = 100 that is 1000 wide gives 100 + (1000 − 437) / 2 = 381.
            RecommendedFeedsDialog dlg = new RecommendedFeedsDialog(
                new Point(this.Location.X + (this.Width - 437) / 2,
                          this.Location.Y + (this.Height - 421) / 2), this);
            dlg.ShowDialog();
         }
         m_ScriptManager = new ScriptManager(m_ScriptingEvents);
         if (Settings.Default.ActivateScripts)
         {
            // With scripts enabled, each script marked enabled is instantiated with the shared
            // events; disabled ones are only listed.
            foreach (Script script in m_ScriptManager.Scripts)
            {
               if (script.Enabled)
               {
                  m_ScriptManager.Instantiate(script);
               }
            }
         }
         this.InitReadingPanel();
         // The startup sync runs on its own thread, like timer ticks, so the window stays
         // responsive.
         if (Settings.Default.RefreshFeedsOnStartup)
         {
            Thread t = new Thread(new ThreadStart(SyncAllFeeds));
            t.Start();
         }
         m_TrialValidTimer.Start();
      } //OnShownInit

      //AppClose
      public void AppClose()
      {
         this.Close();
      } //AppClose

      //SetRegisterMenuStateAndText
      public void SetRegisterMenuStateAndText(string text, bool state)
      {
         menuItemRegister.Text = text;
         menuItemRegister.Enabled = state;
      } //SetRegisterMenuStateAndText

      //MainWindow_Shown
      private void MainWindow_Shown(object sender, EventArgs e)
      {
         // The register item starts enabled. It changes to a disabled "Registered" only when a
         // valid licence is found.
         menuItemRegister.Enabled = true;
         menuItemRegister.Text = "Register...";
         m_LicenceManager = new LicenceManager(m_RegistryManager);
         // With the trial over and no valid licence, the licence dialog is shown. If it still
         // finds no valid licence, the window closes before OnShownInit, so no feeds are loaded
         // and nothing is saved.
         if (m_LicenceManager.IsTrialStillValid() == false)
         {
            if (m_LicenceManager.CheckIsValidLicence() == false)
            {

               LicenceDialog licenceDialog = new LicenceDialog(m_LicenceManager, "Trial expired. Type your licence code below.", true, this);
               licenceDialog.ShowDialog();
               if (m_LicenceManager.CheckIsValidLicence() == false)
               {
                  m_NoLicenceUserCancel = true;
                  Close();
                  return;
               }
            }
            else
            {
               menuItemRegister.Enabled = false;
               menuItemRegister.Text = "Registered";
            }
         }
         else
         {
            // During the trial, a valid licence also marks the window as registered. Without one,
            // the register item stays available.
            if (m_LicenceManager.CheckIsValidLicence() == true)
            {
               menuItemRegister.Enabled = false;
               menuItemRegister.Text = "Registered";
            }
         }
         OnShownInit();
      } //MainWindow_Shown

      //SaveSettingsAndFeeds
      private void SaveSettingsAndFeeds()
      {
         // Writes feed state, URL history, favorites, export paths and expanded roots under
         // m_Path, then stops the sync timer. WndProc and FormClosing both call it, so a session
         // end can save twice.
         if (m_NoLicenceUserCancel == false)
         {
            m_FeedManager.PreserveState(m_Path);
            m_FeedManager.SaveUrlHistory(m_Path);
            m_FeedManager.SaveFavoriteHistory(m_Path);
            m_FeedManager.SaveExportPaths(m_Path);
            m_TreeState.Save(FeedTree);
            m_Timer.Stop();
         }
      } //SaveSettingsAndFeeds

      //MainWindow_FormClosing
      private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
      {
         // With no sync running, the window saves at once. Otherwise a dialog is shown and the
         // loop pumps messages until both sync flags are false, then saves.
         if ((m_IsSyncOnGoing == false) &&
            (m_IsCustomFeedSyncOnGoing == false))
         {
            m_FormClosing = true;
            SaveSettingsAndFeeds();
         }
         else
         {
            ClosingConnectionsDialog closeDlg = new ClosingConnectionsDialog(
                    new Point(this.Location.X + (this.Width - 354) / 2,
                    this.Location.Y + (this.Height - 421) / 2));
            closeDlg.Show();
            while ((m_IsSyncOnGoing == true) || (m_IsCustomFeedSyncOnGoing == true))
            {
               // Pumping messages lets the worker thread's Invoke calls run. Without it, the sync
               // thread would wait on the UI thread forever and its flag would never clear.
               Application.DoEvents();
               if ((m_IsSyncOnGoing == false) &&
                   (m_IsCustomFeedSyncOnGoing == false))
               {
                  // m_FormClosing is set before saving, so any rebuild the finishing sync still
                  // requests is skipped. Once the flags are false, the loop condition ends the
                  // loop after this save.
                  m_FormClosing = true;
                  SaveSettingsAndFeeds();
               }
            }
         }
      } //MainWindow_FormClosing

      //menuItemFile_Popup
      private void menuItemFile_Popup(object sender, EventArgs e)
      {
         // Export is offered only when at least one feed exists.
         if (m_FeedManager.Feeds.Count > 0)
         {
            menuItemExportAsXml.Enabled = true;
         }
         else
         {
            menuItemExportAsXml.Enabled = false;
         }
      } //menuItemFile_Popup

      //ContextMenuItems_Popup
      private void ContextMenuItems_Popup(object sender, EventArgs e)
      {
         // The context menu is rebuilt on every popup from the selected node: article nodes get
         // article commands, feed roots get feed commands, and the favorites root gets an empty
         // menu.
         ContextMenuItems.MenuItems.Clear();
         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Level != 0)
            {
               ContextMenuItems.MenuItems.Add("&Read Article", new EventHandler(ContextMenuItemOpenInBrowser_OnClick));
               ContextMenuItems.MenuItems.Add("&Mark As Read", new EventHandler(ContextMenuItemMarkAsRead_OnClick));
               ContextMenuItems.MenuItems.Add("&Email Url", new EventHandler(ContextMenuItemSendViaEmail_OnClick));
               ContextMenuItems.MenuItems.Add("&Copy Url", new EventHandler(ContextMenuItemCopyLink_OnClick));
               ContextMenuItems.MenuItems.Add("&Mark As Favorite", new EventHandler(ContextMenuItemMarkAsFavorite_OnClick));
               ContextMenuItems.MenuItems.Add("&Remove Favorite", new EventHandler(ContextMenuItemRemoveFavorite_OnClick));
               // Item 0 is the default, so it appears in bold.
               ContextMenuItems.MenuItems[0].DefaultItem = true;
               // Mark As Read, item 1, is off for articles already visited and for entries under
               // the favorites root.
               if ((m_FeedManager.VisitedItems.ContainsKey(FeedTree.SelectedNode.Name) == true) ||
                   (FeedTree.SelectedNode.Parent.Name == "fav"))
               {
                  ContextMenuItems.MenuItems[1].Enabled = false;
               }
               else
               {
                  ContextMenuItems.MenuItems[1].Enabled = true;
               }
               FavoriteItem star = m_FeedManager.GetFavoriteByUrl(FeedTree.SelectedNode.Name);
               if (star != null)
               {
                  if (m_FeedManager.StarredItems.Contains(star))
                  {
                     // Items are matched by their exact text, including the "&" prefix, so
                     // changing a caption above requires the same change in these comparisons.
                     foreach (MenuItem item in ContextMenuItems.MenuItems)
                     {
                        if (item.Text == "&Mark As Favorite")
                        {
                           item.Enabled = false;
                        }
                     }
                  }
               }
               if (m_FeedManager.GetFavoriteByUrl(FeedTree.SelectedNode.Name) != null)
               {
                  foreach (MenuItem item in ContextMenuItems.MenuItems)
                  {
                     if (item.Text == "&Remove Favorite")
                     {
                        item.Enabled = true;
                     }
                  }
               }
               else
               {
                  foreach (MenuItem item in ContextMenuItems.MenuItems)
                  {
                     if (item.Text == "&Remove Favorite")
                     {
                        item.Enabled = false;
                     }
                  }
               }
            }
            else
            {
               if (FeedTree.SelectedNode.Name != "fav")
               {

                  this.ContextMenuItems.MenuItems.Add("&Fetch...", new EventHandler(ContextMenuItemFetchFeed_OnClick));
                  this.ContextMenuItems.MenuItems.Add("&Refresh", new EventHandler(ContextMenuItemRefreshFeed_OnClick));
                  this.ContextMenuItems.MenuItems.Add("&Remove...", new EventHandler(ContextMenuItemRemoveFeed_OnClick));
                  this.ContextMenuItems.MenuItems.Add("&Mark Feed As Read", new EventHandler(ContextMenuItemMarkFeedAsRead_OnClick));
                  // The label depends on the current server state, and both labels lead to the
                  // same handler, which toggles the server.
                  if (!IsFeedHosted(FeedTree.SelectedNode))
                  {
                     this.ContextMenuItems.MenuItems.Add("&Start Hosting This Feed", new EventHandler(ContextMenuItemHostFeedOnWebServer_OnClick));
                  }
                  else if (IsFeedHosted(FeedTree.SelectedNode))
                  {
                     this.ContextMenuItems.MenuItems.Add("&Stop Hosting This Feed", new EventHandler(ContextMenuItemHostFeedOnWebServer_OnClick));
                  }
                  this.ContextMenuItems.MenuItems[0].DefaultItem = true;
               }
            }
         }

      } //ContextMenuItems_Popup

      //IsFeedHosted
      private bool IsFeedHosted(TreeNode node)
      {
         // An unknown title returns false as well as a feed whose server is stopped.
         Feed customfeed = m_FeedManager.GetFeedByTitle(node.Name);
         if (customfeed != null)
         {
            if (customfeed.WebServerRunning)
            {
               return true;
            }
         }
         return false;
      } //IsFeedHosted

      //RemoveFavorite
      private void RemoveFavorite()
      {
         // The favorite entry for the selected URL is removed from StarredItems, the selected node
         // is removed from the tree, and the removed favorite is passed to the scripting event.
         if (FeedTree.SelectedNode != null)
         {
            FavoriteItem item = m_FeedManager.GetFavoriteByUrl(FeedTree.SelectedNode.Name);
            m_FeedManager.StarredItems.Remove(m_FeedManager.GetFavoriteByUrl(FeedTree.SelectedNode.Name));
            FeedTree.SelectedNode.Remove();
            m_ScriptingEvents.RaiseOnRemoveFavorite(item);
         }
      } //RemoveFavorite

      //SendViaEmail
      private void SendViaEmail()
      {
         try
         {
            if (FeedTree.SelectedNode != null)
            {
               // The subject holds the article title and, in parentheses, its parent node name,
               // which is the feed title, or "fav" for a favorites entry.
               string subject = "Article via Crayfish: " +
                                m_FeedManager.GetFeedItemByUrl(FeedTree.SelectedNode.Name).Title +
                                " (" + FeedTree.SelectedNode.Parent.Name + ")";
               string url = FeedTree.SelectedNode.Name;
               // Subject and body are percent-encoded, so "A & B" becomes "A%20%26%20B" and cannot
               // break the mailto URL. Any failure, such as an unknown URL, is shown in an error
               // box.
               NativeMethods.OpenUrl("mailto:?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(url));
            }
         }
         catch (Exception e)
         {
            MyMessageBoxError messageBox = new MyMessageBoxError(e.Message, e.StackTrace);
            messageBox.ShowDialog(this);
         }
      } //SendViaEmail

      //IMainWindowClient.MarkArticleAsRead
      void IMainWindowClient.MarkArticleAsRead(string url)
      {
         // Entry point for scripts and other clients. A URL that is already visited is ignored, so
         // repeated calls raise the event only once.
         if (m_FeedManager.VisitedItems.ContainsKey(url) == false)
         {
            FeedItem item = m_FeedManager.GetFeedItemByUrl(url);
            m_FeedManager.VisitedItems.Add(item.Url, item.Title);
            // Every node with this URL is recolored. In hide-read mode each one is also recorded
            // and removed at once, which is possible because Find returned a separate array.
            foreach (TreeNode node in this.FeedTree.Nodes.Find(item.Url, true))
            {
               node.ForeColor = Color.BlueViolet;
               if (Settings.Default.HideReadItems)
               {
                  TreeViewHelper.AddNodeToReadNodes(node.Parent.Name, node, node.Index);
                  node.Remove();
               }
            }
            m_ScriptingEvents.RaiseOnMarkAsRead(item);
         }
      } //IMainWindowClient.MarkArticleAsRead

      //MarkAsRead
      private void MarkAsRead()
      {
         // Marks the selected article. It works like IMainWindowClient.MarkArticleAsRead but also
         // skips roots and URLs the feed manager does not know.
         if (FeedTree.SelectedNode != null)
         {
            if ((FeedTree.SelectedNode.Level != 0) && (FeedTree.SelectedNode.Name != "fav"))
            {
               if (m_FeedManager.VisitedItems.ContainsKey(FeedTree.SelectedNode.Name) == false)
               {
                  FeedItem item = m_FeedManager.GetFeedItemByUrl(FeedTree.SelectedNode.Name);
                  if (item != null)
                  {
                     m_FeedManager.VisitedItems.Add(item.Url, item.Title);
                     TreeNode[] nodes = this.FeedTree.Nodes.Find(item.Url, true);
                     foreach (TreeNode node in nodes)
                     {
                        node.ForeColor = Color.BlueViolet;
                        if (Settings.Default.HideReadItems)
                        {
                           TreeViewHelper.AddNodeToReadNodes(node.Parent.Name, node, node.Index);
                           node.Remove();
                        }
                     }
                     m_ScriptingEvents.RaiseOnMarkAsRead(item);
                  }
               }
            }
         }
      } //MarkAsRead

      //Marks article node as read
      private void MarkArticleAsRead(TreeNode node, ref List<TreeNode> NodesToRemove)
      {
         // Batch version used by MarkFeedAsRead. Nodes to hide are added to NodesToRemove instead
         // of being removed, because the caller is still looping over the same child collection.
         if (node != null)
         {
            if ((node.Name != "fav") && (node.Level != 0))
            {
               if (m_FeedManager.VisitedItems.ContainsKey(node.Name) == false)
               {
                  FeedItem item = m_FeedManager.GetFeedItemByUrl(node.Name);
                  if (item != null)
                  {
                     m_FeedManager.VisitedItems.Add(item.Url, item.Title);
                     TreeNode[] nodes = this.FeedTree.Nodes.Find(item.Url, true);
                     foreach (TreeNode CurrentNode in nodes)
                     {
                        CurrentNode.ForeColor = Color.BlueViolet;
                        if (Settings.Default.HideReadItems)
                        {
                           TreeViewHelper.AddNodeToReadNodes(CurrentNode.Parent.Name, CurrentNode, CurrentNode.Index);
                           NodesToRemove.Add(CurrentNode);
                        }
                     }
                     m_ScriptingEvents.RaiseOnMarkAsRead(item);
                  }
               }
            }
         }
      } //MarkArticleAsRead

      //OpenInBrowser
      private void OpenInBrowser()
      {
         // Opens the selected article either in the internal reader or in the system browser, then
         // marks it as read. Mark-as-read runs only if opening succeeds, since any exception jumps
         // to the error box.
         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Level != 0)
            {
               try
               {
                  string url = FeedTree.SelectedNode.Name;
                  // Only absolute http and https URLs are opened. Anything else throws and is
                  // shown through the error box below.
                  if (!IsWebUrl(url))
                  {
                     throw new ArgumentException("Unsupported article url: " + url);
                  }
                  if (Settings.Default.InternalReaderEnabled)
                  {
                     m_LastStatusBarTextBeforeLoadingToReader = statusBarPanelLeft.Text;
                     statusBarPanelLeft.Text = "Please wait...";
                     Cursor = Cursors.WaitCursor;
                     NReadabilityTranscoder transcoder = new NReadabilityTranscoder();
                     byte[] data;
                     using (WebClient wc = new WebClient())
                     {
                        // The whole page is downloaded as bytes so the encoding can be chosen
                        // below.
                        data = wc.DownloadData(url);
                     }
                     TranscodingInput input;

                     if (url.Contains("iltalehti.fi")) //this site is decoded with the system default encoding
                     {
                        input = new TranscodingInput(Encoding.Default.GetString(data));
                     }
                     else
                     {
                        // Every other URL is decoded as UTF-8, whatever charset the page itself
                        // declares.
                        input = new TranscodingInput(Encoding.UTF8.GetString(data));
                     }
                     // NReadability keeps the article content of the page. That HTML is shown and
                     // also saved for the Back button.
                     string html = transcoder.Transcode(input).ExtractedContent;
                     webBrowserReader.DocumentText = html;
                     m_LastArticleDocumentHtml = html;
                     statusBarPanelLeft.Text = m_LastStatusBarTextBeforeLoadingToReader;
                     Cursor = Cursors.Default;
                  } //if (Settings.Default.InternalReaderEnabled)
                  else
                  {
                     NativeMethods.OpenUrl(url);
                  }
                  MarkAsRead();
               }
               catch (Exception e)
               {
                  MyMessageBoxError messageBox = new MyMessageBoxError(e.Message, e.StackTrace);
                  messageBox.ShowDialog(this);
               } //catch
            }
         }
      } //OpenInBrowser

      //CopyLink
      private void CopyLink()
      {
         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Level != 0)
            {
               Cursor = Cursors.WaitCursor;
               string oldLeftStatusText = statusBarPanelLeft.Text;
               statusBarPanelLeft.Text = "Copying url...";
               // The node name is the article URL, so this copies the link itself.
               Clipboard.SetText(FeedTree.SelectedNode.Name);
               statusBarPanelLeft.Text = oldLeftStatusText;
               Cursor = Cursors.Default;
            }
         }
      } //CopyLink

      //IMainWindowClient.MarkAsFavorite
      void IMainWindowClient.MarkAsFavorite(string url)
      {
         // GetFavoriteByUrl gives null when there is no favorite, and Contains(null) is false, so
         // a new URL goes ahead.
         if (m_FeedManager.StarredItems.Contains(m_FeedManager.GetFavoriteByUrl(url)) == false)
         {
            TreeNode favRootNode = null;
            // During a search the live tree holds results, so the favorites root is looked up
            // among the backed-up roots that ClearSearch restores.
            if (m_SearchActive == false)
            {
               foreach (TreeNode node in FeedTree.Nodes)
               {
                  if (node.Text.Equals("Favorites         "))
                  {
                     favRootNode = node;
                     break;
                  }
               }
            }
            else
            {
               foreach (TreeNode node in m_SearchManager.OldNodes)
               {
                  if (node.Text.Equals("Favorites         "))
                  {
                     favRootNode = node;
                     break;
                  }
               }
            }
            // With no favorites root found, nothing is added and no event is raised.
            if (favRootNode != null)
            {
               FeedItem currentItem = m_FeedManager.GetFeedItemByUrl(url);
               FavoriteItem item = new FavoriteItem(currentItem.Url, currentItem.Title, currentItem.Summary);
               m_FeedManager.StarredItems.Add(item);
               TreeNode node = new TreeNode();
               node.Name = currentItem.Url;
               node.Text = currentItem.Title;
               favRootNode.Nodes.Add(node);
               toolBarButtonStar.Enabled = false;
               m_ScriptingEvents.RaiseOnAddFavorite(item);
            }
         }
      } //IMainWindowClient.MarkAsFavorite

      //MarkAsFavorite
      private void MarkAsFavorite()
      {
         // Same steps as IMainWindowClient.MarkAsFavorite, applied to the selected article node.
         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Level != 0)
            {
               string selectedUrl = FeedTree.SelectedNode.Name;
               TreeNode favRootNode = null;
               if (m_SearchActive == false)
               {
                  foreach (TreeNode node in FeedTree.Nodes)
                  {
                     if (node.Text.Equals("Favorites         "))
                     {
                        favRootNode = node;
                        break;
                     }
                  }
               }
               else
               {
                  foreach (TreeNode node in m_SearchManager.OldNodes)
                  {
                     if (node.Text.Equals("Favorites         "))
                     {
                        favRootNode = node;
                        break;
                     }
                  }
               }
               if (favRootNode != null)
               {
                  if (m_FeedManager.StarredItems.Contains(m_FeedManager.GetFavoriteByUrl(selectedUrl)) == false)
                  {
                     FeedItem currentItem = m_FeedManager.GetFeedItemByUrl(selectedUrl);
                     FavoriteItem favItem = new FavoriteItem(currentItem.Url, currentItem.Title, currentItem.Summary);
                     m_FeedManager.StarredItems.Add(favItem);
                     TreeNode node = new TreeNode();
                     node.Name = selectedUrl;
                     node.Text = m_FeedManager.GetFeedItemByUrl(selectedUrl).Title;
                     favRootNode.Nodes.Add(node);
                     toolBarButtonStar.Enabled = false;
                     m_ScriptingEvents.RaiseOnAddFavorite(favItem);
                  }
               }
            }
         }
      } //MarkAsFavorite

      //SetFetchCount
      private void SetFetchCount()
      {
         if (FeedTree.SelectedNode != null)
         {
            // The feed is looked up by the trimmed node name. If the dialog closes with OK, the
            // feed is refreshed with the count entered there instead of the configured default.
            FetchArticlesCountDialog dlg = new FetchArticlesCountDialog(m_FeedManager.GetFeedByTitle(FeedTree.SelectedNode.Name.Trim()), m_Path);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
               RefreshFeed(dlg.OverrideCount);
            }
         }
      } //SetFetchCount

      //ContextMenuItemFetchFeed_OnClick
      protected void ContextMenuItemFetchFeed_OnClick(Object obj, EventArgs ea)
      {
         SetFetchCount();
      } //ContextMenuItemFetchFeed_OnClick

      //ContextMenuItemRemoveFeed_OnClick
      protected void ContextMenuItemRemoveFeed_OnClick(Object obj, EventArgs ea)
      {
         RemoveFeed();
      } //ContextMenuItemRemoveFeed_OnClick

      //ContextMenuItemRefreshFeed_OnClick
      protected void ContextMenuItemRefreshFeed_OnClick(Object obj, EventArgs ea)
      {
         RefreshFeed(Settings.Default.ArticlesToFetch);
      } //ContextMenuItemRefreshFeed_OnClick
      //ContextMenuItemHostFeedOnWebServer_OnClick
      protected void ContextMenuItemHostFeedOnWebServer_OnClick(Object obj, EventArgs ea)
      {
         // Acts on the node selected when the popup was built, and toggles that feed's server.
         StartStopWebServerForFeed(FeedTree.SelectedNode);
      } //ContextMenuItemHostFeedOnWebServer_OnClick
      //ContextMenuItemMarkFeedAsRead_OnClick
      protected void ContextMenuItemMarkFeedAsRead_OnClick(Object obj, EventArgs ea)
      {
         MarkFeedAsRead(FeedTree.SelectedNode);
      } //ContextMenuItemMarkFeedAsRead_OnClick
      //ContextMenuItemMarkAsFavorite_OnClick
      protected void ContextMenuItemMarkAsFavorite_OnClick(Object obj, EventArgs ea)
      {
         MarkAsFavorite();
      } //ContextMenuItemMarkAsFavorite_OnClick

      //ContextMenuItemRemoveFavorite_OnClick
      protected void ContextMenuItemRemoveFavorite_OnClick(Object obj, EventArgs ea)
      {
         RemoveFavorite();
      } //ContextMenuItemRemoveFavorite_OnClick

      //ContextMenuItemCopyLink_OnClick
      protected void ContextMenuItemCopyLink_OnClick(Object obj, EventArgs ea)
      {
         CopyLink();
      } //ContextMenuItemCopyLink_OnClick

      //ContextMenuItemOpenInBrowser_OnClick
      protected void ContextMenuItemOpenInBrowser_OnClick(Object obj, EventArgs ea)
      {
         OpenInBrowser();
      } //ContextMenuItemOpenInBrowser_OnClick

      //ContextMenuItemSendViaEmail_OnClick
      protected void ContextMenuItemSendViaEmail_OnClick(Object obj, EventArgs ea)
      {
         SendViaEmail();
      } //ContextMenuItemSendViaEmail_OnClick

      //ContextMenuItemMarkAsRead_OnClick
      protected void ContextMenuItemMarkAsRead_OnClick(Object obj, EventArgs ea)
      {
         MarkAsRead();
      } //ContextMenuItemMarkAsRead_OnClick

      //menuItemAbout_Click
      private void menuItemAbout_Click(object sender, EventArgs e)
      {
         AboutDialog aboutDlg = new AboutDialog();
         aboutDlg.ShowDialog();
      } //menuItemAbout_Click

      //menuItemEmailLink_Click
      private void menuItemEmailLink_Click(object sender, EventArgs e)
      {
         SendViaEmail();
      } //menuItemEmailLink_Click

      //menuItemMarkAsRead_Click
      private void menuItemMarkAsRead_Click(object sender, EventArgs e)
      {
         MarkAsRead();
      } //menuItemMarkAsRead_Click

      //menuItemItems_Popup
      private void menuItemItems_Popup(object sender, EventArgs e)
      {
         // Article commands need an article node. Favorite and remove-favorite are opposites based
         // on StarredItems, and mark-as-read is off for visited URLs.
         if (FeedTree.SelectedNode != null && FeedTree.SelectedNode.Level != 0)
         {
            menuItemMarkAsRead.Enabled = true;
            menuItemEmailLink.Enabled = true;
            menuItemOpenInBrowser.Enabled = true;
            menuItemCopyLink.Enabled = true;
            if (m_FeedManager.StarredItems.Contains(m_FeedManager.GetFavoriteByUrl(FeedTree.SelectedNode.Name)))
            {
               menuItemMarkAsFavorite.Enabled = false;
               menuItemRemoveFavorite.Enabled = true;
            }
            else
            {
               menuItemMarkAsFavorite.Enabled = true;
               menuItemRemoveFavorite.Enabled = false;
            }
            if (m_FeedManager.VisitedItems.ContainsKey(FeedTree.SelectedNode.Name))
            {
               menuItemMarkAsRead.Enabled = false;
            }
         }
         else
         {
            menuItemMarkAsRead.Enabled = false;
            menuItemEmailLink.Enabled = false;
            menuItemOpenInBrowser.Enabled = false;
            menuItemCopyLink.Enabled = false;
            menuItemMarkAsFavorite.Enabled = false;
            menuItemRemoveFavorite.Enabled = false;
         }
      } //menuItemItems_Popup

      //MainWindow_Resize
      private void MainWindow_Resize(object sender, EventArgs e)
      {
         // The tree height follows the client height minus 52. For example, a client height of 538
         // gives 486.
         FeedTree.Size = new Size(FeedTree.Width, ClientSize.Height - 52);
         if (this.WindowState == FormWindowState.Minimized)
         {
            // Minimized with minimize-to-tray on, the taskbar button is hidden. Double-clicking
            // the tray icon shows it again.
            if (Settings.Default.MinimizeToTray)
            {
               this.ShowInTaskbar = false;
            }
         }
      } //MainWindow_Resize

      //textBoxSearch_TextChanged
      private void textBoxSearch_TextChanged(object sender, EventArgs e)
      {
         // Every change the user makes runs a new search. Code-made text changes are skipped
         // through m_CanSearch.
         if (m_CanSearch)
         {
            // From here, syncs and single-feed refreshes are blocked, and the timer stops until
            // ClearSearch starts it again.
            m_SearchActive = true;
            FeedTree.BeginUpdate();
            m_Timer.Stop();
            m_TemporaryReadNodes.Clear();
            // The current roots are saved so ClearSearch can put them back.
            m_SearchManager.SetBackupNodes(FeedTree.Nodes);
            // In hide-read mode, hidden read articles are put back into their roots first, so the
            // search and the backup include them.
            if (Settings.Default.HideReadItems)
            {
               foreach (var hiddenNodes in TreeViewHelper.ReadNodesHidden)
               {
                  foreach (var node in hiddenNodes.Value)
                  {
                     string root = hiddenNodes.Key;
                     int offset = node.Value;
                     TreeNode hiddenNode = node.Key;
                     TreeNode target = null;
                     TreeNode[] targetingNodes = this.FeedTree.Nodes.Find(root, true);
                     if (targetingNodes.Length != 0)
                     {
                        target = targetingNodes[0];
                        // The stored index is reduced to the child count. For example, index 5
                        // under a root with 2 children inserts at 2. Only the first node with the
                        // root's name receives it.
                        if (target.Nodes.Count < offset)
                        {
                           offset = target.Nodes.Count;
                        }
                        target.Nodes.Insert(offset, hiddenNode);
                        m_TemporaryReadNodes.Add(target);

                     }
                  }
               } //foreach (var node in hiddenNodes.Value.Keys)
               m_SearchManager.SetBackupReadNodes(m_TemporaryReadNodes);
            }

            FeedTree.Nodes.Clear();
            // The results are built from the search text and all feeds, and added without
            // duplicates.
            foreach (TreeNode node in m_SearchManager.PerformSearch(textBoxSearch.Text, m_FeedManager.Feeds, FeedTree.Font, m_FeedManager))
            {
               if (!FeedTree.Nodes.Contains(node))
               {
                  FeedTree.Nodes.Add(node);
               }
            } //foreach
            // With results, create-from-search, remove and refresh are enabled and every result
            // root is expanded. With none, those three buttons are disabled.
            if (FeedTree.Nodes.Count > 0)
            {
               toolBarButtonCreateFromSearch.Enabled = true;
               toolBarButtonRemove.Enabled = true;
               toolBarButtonRefresh.Enabled = true;
               foreach (TreeNode item in FeedTree.Nodes)
               {
                  item.Expand();
               }
            }
            else
            {
               toolBarButtonCreateFromSearch.Enabled = false;
               toolBarButtonRemove.Enabled = false;
               toolBarButtonRefresh.Enabled = false;
            }
            // Read articles are hidden again among the results, since the search put them back.
            if (Settings.Default.HideReadItems)
            {
               HideReadItems();
            }
            FeedTree.EndUpdate();
         }
      } //textBoxSearch_TextChanged

      //MouseClickOnSearchBox
      private void MouseClickOnSearchBox()
      {
         // Only the placeholder is cleared. m_CanSearch is off during the change, so emptying the
         // box does not start a search.
         if (textBoxSearch.Text == "Type to search")
         {
            this.m_CanSearch = false;
            textBoxSearch.Text = "";
            textBoxSearch.ForeColor = Color.Black;
            this.m_CanSearch = true;
         }
      } //MouseClickOnSearchBox

      //textBoxSearch_MouseClick
      private void textBoxSearch_MouseClick(object sender, MouseEventArgs e)
      {
         MouseClickOnSearchBox();
      } //textBoxSearch_MouseClick

      //menuItemOpenInBrowser_Click
      private void menuItemOpenInBrowser_Click(object sender, EventArgs e)
      {
         OpenInBrowser();
      } //menuItemOpenInBrowser_Click

      //menuItemCopyLink_Click
      private void menuItemCopyLink_Click(object sender, EventArgs e)
      {
         CopyLink();
      } //menuItemCopyLink_Click

      //menuItemMarkAsFavorite_Click
      private void menuItemMarkAsFavorite_Click(object sender, EventArgs e)
      {
         MarkAsFavorite();
      } //menuItemMarkAsFavorite_Click

      //SaveProperties
      private void SaveProperties()
      {
         // Bounds are saved only when the window is not minimized, because a minimized window's
         // position and size are not its normal bounds. The settings are saved in every case.
         if (Settings.Default.SaveWindowPosition)
         {
            if (WindowState != FormWindowState.Minimized)
            {
               Settings.Default.LocationX = this.Left;
               Settings.Default.LocationY = this.Top;
               Settings.Default.WindowWidth = this.Width;
               Settings.Default.WindowHeight = this.Height;
            }
         }
         Settings.Default.Save();
      } //SaveProperties

      //MainWindow_FormClosed
      private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
      {
         SaveProperties();
         // Disposing removes the tray icon together with the window.
         notifyIconCrayfish.Dispose();
      } //MainWindow_FormClosed

      //MainWindow_Load
      private void MainWindow_Load(object sender, EventArgs e)
      {
         // Runs from base.OnLoad, so the saved bounds overwrite the designer's starting position
         // and size.
         this.Left = Settings.Default.LocationX;
         this.Top = Settings.Default.LocationY;
         this.Width = Settings.Default.WindowWidth;
         this.Height = Settings.Default.WindowHeight;
      } //MainWindow_Load

      //FeedTree_AfterExpand
      private void FeedTree_AfterExpand(object sender, TreeViewEventArgs e)
      {
         // Only expansions made by the user outside a rebuild or a search are remembered. The
         // expanded node always becomes selected.
         if (this.m_CanModifyRuntimeExpansionMemoryList)
         {
            if (m_SearchActive == false)
            {
               if (!m_RuntimeExpansionMemoryList.Contains(e.Node.Name))
               {
                  m_RuntimeExpansionMemoryList.Add(e.Node.Name);
               }
            }
         }
         FeedTree.SelectedNode = e.Node;
      } //FeedTree_AfterExpand

      //FeedTree_AfterCollapse
      private void FeedTree_AfterCollapse(object sender, TreeViewEventArgs e)
      {
         // The same rules as AfterExpand apply, in reverse: the collapsed root is forgotten, and
         // it becomes selected.
         if (this.m_CanModifyRuntimeExpansionMemoryList)
         {
            if (m_SearchActive == false)
            {
               if (m_RuntimeExpansionMemoryList.Contains(e.Node.Name))
               {
                  m_RuntimeExpansionMemoryList.Remove(e.Node.Name);
               }
            }
         }
         FeedTree.SelectedNode = e.Node;

      } //FeedTree_AfterCollapse

      //menuItemRemoveFavorite_Click
      private void menuItemRemoveFavorite_Click(object sender, EventArgs e)
      {
         RemoveFavorite();
      } //menuItemRemoveFavorite_Click

      //menuItemProperties_Click
      private void menuItemProperties_Click(object sender, EventArgs e)
      {
         PreferencesDialog dlg = new PreferencesDialog(m_RegistryManager, m_FeedManager.Feeds, m_FeedManager, this);
         if (dlg.ShowDialog() == DialogResult.OK)
         {
            // New settings apply at once: the refresh interval is read again with the 5-minute
            // minimum, and tray icon visibility is checked again.
            m_Timer.Interval = GetCurrentMilliSecondsFromSettings();
            if (Settings.Default.MinimizeToTray || Settings.Default.NewArticleNotification)
            {
               notifyIconCrayfish.Visible = true;
            }
            else
            {
               notifyIconCrayfish.Visible = false;
            }
         }
      } //menuItemProperties_Click

      //menuItemFetchFeed_Click
      private void menuItemFetchFeed_Click(object sender, EventArgs e)
      {
        SetFetchCount();
      } //menuItemFetchFeed_Click

      //HandleTreeViewSelection
      // When you select an item from the nodes, this function enables or disables buttons in the tool bar.
      private void HandleTreeViewSelection(TreeNode Node)
      {
         // Runs from BeforeSelect, so buttons match the node about to be selected, whether the
         // mouse or the keyboard moved the selection.
         if (Node.Level == 0)//Upper level menu item selected
         {
            this.toolBarButtonStar.Enabled = false;
            this.toolBarButtonRefresh.Enabled = true;
            this.toolBarButtonRemove.Enabled = true;
            this.toolBarButtonOpenBrowser.Enabled = false;
            this.toolBarButtonCopyUrl.Enabled = false;
         } //if
         // The favorites root is a root too, so the refresh and remove buttons turned on above are
         // turned off again here.
         if (Node.Name.Equals("fav"))
         {
            this.toolBarButtonRefresh.Enabled = false;
            this.toolBarButtonRemove.Enabled = false;
         } //if
         if (Node.Level != 0)
         {
            this.toolBarButtonRefresh.Enabled = false;
            this.toolBarButtonRemove.Enabled = false;
            // The star is off under the favorites root and for URLs that are already favorites,
            // and on for any other article.
            if (Node.Parent.Name.Equals("fav"))
            {
               this.toolBarButtonStar.Enabled = false;
            }
            else if (m_FeedManager.GetFavoriteByUrl(Node.Name) == null)
            {
               this.toolBarButtonStar.Enabled = true;
            }
            else
            {
               this.toolBarButtonStar.Enabled = false;
            }
            this.toolBarButtonOpenBrowser.Enabled = true;
            this.toolBarButtonCopyUrl.Enabled = true;
         }
      } //HandleTreeViewSelection

      //FeedTree_BeforeSelect
      private void FeedTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
      {
         HandleTreeViewSelection(e.Node);
      } //FeedTree_BeforeSelect

      //menuItemRecommendedFeeds_Click
      private void menuItemRecommendedFeeds_Click(object sender, EventArgs e)
      {
         // Centered over a 437 × 421 area, the same way as in OnShownInit.
         RecommendedFeedsDialog dlg = new RecommendedFeedsDialog(
            new Point(this.Location.X + (this.Width - 437) / 2,
                      this.Location.Y + (this.Height - 421) / 2), this);
         dlg.ShowDialog();
      } //menuItemRecommendedFeeds_Click

      //IMainWindowClient.AddRecommendedFeed
      void IMainWindowClient.AddRecommendedFeed(RecommendedFeed feed)
      {
         // Adds the feed to the manager only. The tree is not rebuilt here;
         // IMainWindowClient.RefreshAll does that.
         Feed newFeed = feed;
         m_FeedManager.Add(newFeed);
      } //IMainWindowClient.AddRecommendedFeed

      //IMainWindowClient.DisableRecommendedFeedOnStartup
      void IMainWindowClient.DisableRecommendedFeedOnStartup()
      {
         m_RegistryManager.SetShowRecommendedFeedsOnStartUp(false);
      } //IMainWindowClient.DisableRecommendedFeedOnStartup

      //IMainWindowClient.EnableRecommendedFeedOnStartup
      void IMainWindowClient.EnableRecommendedFeedOnStartup()
      {
         m_RegistryManager.SetShowRecommendedFeedsOnStartUp(true);
      } //IMainWindowClient.EnableRecommendedFeedOnStartup

      //IMainWindowClient.RefreshAll
      void IMainWindowClient.RefreshAll()
      {
         RefreshFeedDisplay();
      } //IMainWindowClient.RefreshAll

      //IMainWindowClient.ShowOnStartUp
      bool IMainWindowClient.ShowOnStartUp
      {
         get
         {
            return m_RegistryManager.ShowRecommendedFeedsOnStartUp;
         }
      } //IMainWindowClient.ShowOnStartUp

      //IMainWindowClient.AvailableFeeds
      List<Feed> IMainWindowClient.AvailableFeeds
      {
         get
         {
            return m_FeedManager.Feeds;
         }
      } //IMainWindowClient.AvailableFeeds

      //IMainWindowClient.RemoveFeedIfAvailable
      void IMainWindowClient.RemoveFeedIfAvailable(Feed feed)
      {
         // Removes the feed from the manager only. The tree nodes stay until the next rebuild.
         m_FeedManager.Remove(feed);
      } //IMainWindowClient.RemoveFeedIfAvailable

      //ActivateSearchBox
      private void ActivateSearchBox()
      {
         // F3 clears the placeholder and focuses the box, but only when no search is running.
         if (m_SearchActive == false)
         {
            this.MouseClickOnSearchBox();
            this.textBoxSearch.Focus();
         }
      } //ActivateSearchBox

      //MainWindow_KeyDown
      private void MainWindow_KeyDown(object sender, KeyEventArgs e)
      {
         // KeyPreview is on, so these keys reach the form even while the tree or the search box
         // has focus. For example, pressing Space while typing in the search box also marks the
         // selected article as read.
         if (e.KeyCode == Keys.Delete)
         {
            RemoveFeed();
         }
         else if (e.KeyCode == Keys.F5)
         {
            // F5 starts a full sync on a new thread. The locked flag in SyncAllFeeds ignores any
            // start that comes while a sync is running.
            Thread t = new Thread(new ThreadStart(SyncAllFeeds));
            t.Start();
         }
         else if (e.KeyCode == Keys.Escape)
         {
            if (m_SearchActive)
            {
               this.ClearSearch();
            }
         }
         else if (e.KeyCode == Keys.Space)
         {
            MarkAsRead();
         }
         else if (e.KeyCode == Keys.Return)
         {
            OpenInBrowser();
         }
         else if (e.KeyCode == Keys.F3)
         {
            ActivateSearchBox();
         }
      } //MainWindow_KeyDown

      //menuItemScripting_Click
      private void menuItemScripting_Click(object sender, EventArgs e)
      {
         // The dialog opens without blocking, centered over a 740 × 580 area. The script manager
         // is passed by reference, so the dialog's constructor can replace it.
         ScriptsDialog dlg = new ScriptsDialog(
              ref m_ScriptManager, new Point(
              this.Location.X + (this.Width - 740) / 2,
                          this.Location.Y + (this.Height - 580) / 2));
         dlg.Show();
      } //menuItemScripting_Click

      //FeedTree_AfterSelect
      private void FeedTree_AfterSelect(object sender, TreeViewEventArgs e)
      {
         // The center panel is cleared first, then shows "unread/total" for a feed root. For
         // example, 9 unread of 12 items shows "9/12".
         statusBarPanelCenter.Text = "";
         if (FeedTree.SelectedNode != null)
         {
            if ((FeedTree.SelectedNode.Name != "fav") &&
               (FeedTree.SelectedNode.Level == 0))
            {
               Feed feed = m_FeedManager.GetFeedByTitle(FeedTree.SelectedNode.Name);
               if (feed != null)
               {
                  statusBarPanelCenter.Text = feed.GetUnreadArticleCount(m_FeedManager.VisitedItems) + "/" + feed.Items.Count;
               }
            }
         }
      } //FeedTree_AfterSelect

      //menuItemRefreshAllFeeds_Click
      private void menuItemRefreshAllFeeds_Click(object sender, EventArgs e)
      {
         Thread t = new Thread(new ThreadStart(SyncAllFeeds));
         t.Start();
      } //menuItemRefreshAllFeeds_Click

      //menuItemHomepage_Click
      private void menuItemHomepage_Click(object sender, EventArgs e)
      {
         try
         {
            // Any failure to open the page is written to the console only.
            NativeMethods.OpenUrl("http://www.homepage.example/crayfish/");
         }
         catch (Exception e1)
         {
            Console.WriteLine(e1.Message);
         }
      } //menuItemHomepage_Click

      //menuItemExpandAll_Click
      private void menuItemExpandAll_Click(object sender, EventArgs e)
      {
         ExpandAll();
      } //menuItemExpandAll_Click

      //menuItemCollapseAll_Click
      private void menuItemCollapseAll_Click(object sender, EventArgs e)
      {
         CollapseAll();
      } //menuItemCollapseAll_Click

      //menuItemCreateFeedFromSearch_Click
      private void menuItemCreateFeedFromSearch_Click(object sender, EventArgs e)
      {
         this.Cursor = Cursors.WaitCursor;
         CreateFeedFromSearchResults();
         this.Cursor = Cursors.Default;
      } //menuItemCreateFeedFromSearch_Click

      //notifyIconCrayfish_DoubleClick
      private void notifyIconCrayfish_DoubleClick(object sender, EventArgs e)
      {
         // Puts the window state back and shows the taskbar button that MainWindow_Resize hid.
         this.WindowState = m_LastWindowStateBeforeMinimize;
         this.ShowInTaskbar = true;
      } //notifyIconCrayfish_DoubleClick

      //contextMenuTray_Popup
      private void contextMenuTray_Popup(object sender, EventArgs e)
      {
         // The tray menu is rebuilt on each popup and contains only Exit.
         contextMenuTray.MenuItems.Clear();
         contextMenuTray.MenuItems.Add("&Exit", new EventHandler(ContextMenuTrayItemExit_OnClick));
      } //contextMenuTray_Popup

      //ContextMenuTrayItemExit_OnClick
      private void ContextMenuTrayItemExit_OnClick(Object obj, EventArgs ea)
      {
         Close();
      } //ContextMenuTrayItemExit_OnClick

      //IMainWindowClient.RefreshFeedDisplayThreadSafe
      void IMainWindowClient.RefreshFeedDisplayThreadSafe()
      {
         // Lets code outside the UI thread ask for a rebuild. The call waits on Invoke until the
         // rebuild has finished.
         if (FeedTree.InvokeRequired)
         {
            RefreshFeedDisplayCallback feedUpdateDelegate = new RefreshFeedDisplayCallback(this.RefreshDisplayHelper);
            this.Invoke(feedUpdateDelegate);
         }
         else
         {
            RefreshFeedDisplay();
         }
      } //IMainWindowClient.RefreshFeedDisplayThreadSafe

      //IMainWindowClient.SetRightStatusTextThreadSafe
      void IMainWindowClient.SetRightStatusTextThreadSafe(string text)
      {
         // Sets the right status text from any thread, through Invoke when needed.
         if (MainStatusBar.InvokeRequired)
         {
            SetStatusRightTextCallback statusBarCallback = new SetStatusRightTextCallback(this.SetStatusRightText);
            this.Invoke(statusBarCallback, new object[] { text });
         }
         else
         {
            statusBarPanelRight.Text = text;
         }
      } //IMainWindowClient.SetRightStatusTextThreadSafe

      //IMainWindowClient.SetSyncIsOnGoingFlag
      void IMainWindowClient.SetSyncIsOnGoingFlag(bool value)
      {
         // Code outside this class marks a custom-feed sync as running or finished. Closing waits
         // while it is true.
         m_IsCustomFeedSyncOnGoing = value;
      } //IMainWindowClient.SetSyncIsOnGoingFlag

      //menuItemAdvanced_Popup
      private void menuItemAdvanced_Popup(object sender, EventArgs e)
      {
         if (Settings.Default.ActivateScripts)
         {
            menuItemScripting.Enabled = true;
            menuItemScriptManager.Enabled = true;
         }
         else
         {
            menuItemScripting.Enabled = false;
            menuItemScriptManager.Enabled = false;
         }
      } //menuItemAdvanced_Popup

      //menuItemScriptManager_Click
      private void menuItemScriptManager_Click(object sender, EventArgs e)
      {
         ScriptsDialog dlg = new ScriptsDialog(
              ref m_ScriptManager, new Point(
              this.Location.X + (this.Width - 740) / 2,
                          this.Location.Y + (this.Height - 580) / 2));
         // The same dialog as menuItemScripting_Click, opened on tab page 1.
         dlg.SetTabPage(1);
         dlg.Show();
      } //menuItemScriptManager_Click

      //menuItemHostOnWebServer_Click
      private void menuItemHostOnWebServer_Click(object sender, EventArgs e)
      {
         StartStopWebServerForFeed(FeedTree.SelectedNode);
      } //menuItemHostOnWebServer_Click
      //StartStopWebServerForFeed
      private void StartStopWebServerForFeed(TreeNode node)
      {
         // Toggles the hosting server of the given feed root. Starting it returns the hosting URL,
         // which is copied and announced for 1.5 seconds; a null URL leaves the clipboard and
         // status as they were.
         this.Cursor = Cursors.WaitCursor;
         if (node != null)
         {
            if (node.Level == 0)
            {
               if (node.Name != "fav")
               {
                  Feed customfeed = this.m_FeedManager.GetFeedByTitle(node.Name);
                  if (customfeed != null)
                  {
                     if (customfeed.WebServerRunning)
                     {
                        customfeed.StopWebServer();
                     }
                     else
                     {
                        string hostingUrl = customfeed.StartWebServer();
                        if (hostingUrl != null)
                        {
                           Clipboard.SetText(hostingUrl);
                        statusBarPanelRight.Text = "Hosting url copied to clipboard";
                        m_TimerStatusBar.Start();
                        }
                     }
                  }
               }
            }
         }
         this.Cursor = Cursors.Default;
      } //StartStopWebServerForFeed

      //m_TimerStatusBar_Tick
      internal void m_TimerStatusBar_Tick(object sender, EventArgs e)
      {
         statusBarPanelRight.Text = "";
         // Stopping here means the timer fires once for each Start.
         m_TimerStatusBar.Stop();
      } //m_TimerStatusBar_Tick

      //menuItemMarkAllAsRead_Click
      private void menuItemMarkAllAsRead_Click(object sender, EventArgs e)
      {
         // Loops over the roots while only their children are removed, so the root collection
         // being looped over does not change. The favorites root is skipped by MarkFeedAsRead.
         foreach (TreeNode node in FeedTree.Nodes)
         {
            MarkFeedAsRead(node);
         }
      } //menuItemMarkAllAsRead_Click

      //MarkFeedAsRead
      private void MarkFeedAsRead(TreeNode FeedNode)
      {
         // Marks every article of one feed root. The nodes to hide are collected first and removed
         // after the loop, so the child collection does not change while it is being looped over.
         this.Cursor = Cursors.WaitCursor;
         List<TreeNode> NodesToRemove = new List<TreeNode>();
         if (FeedNode != null)
         {
            if (FeedNode.Level == 0)
            {
               if (FeedNode.Name != "fav")
               {
                  foreach (TreeNode CurrentNode in FeedNode.Nodes)
                  {
                     MarkArticleAsRead(CurrentNode, ref NodesToRemove);
                  }
               }
            }
         }
         foreach (var nodeToRemove in NodesToRemove)
         {
            nodeToRemove.Remove();
         }
         this.Cursor = Cursors.Default;
      } //MarkFeedAsRead

      //menuItemMarkFeedAsRead_Click
      private void menuItemMarkFeedAsRead_Click(object sender, EventArgs e)
      {
         if (FeedTree.SelectedNode != null)
         {
            if (FeedTree.SelectedNode.Level == 0)
            {
               if (FeedTree.SelectedNode.Name != "fav")
               {
                  MarkFeedAsRead(FeedTree.SelectedNode);
               }
            }
         }
      } //menuItemMarkFeedAsRead_Click

      //menuItemRegister_Click
      private void menuItemRegister_Click(object sender, EventArgs e)
      {
         // Opens the licence dialog at any time from the Help menu.
         LicenceDialog licenceDialog = new LicenceDialog(m_LicenceManager, "Register Crayfish", true, this);
         licenceDialog.ShowDialog();
      } //menuItemRegister_Click

      //OpenInExternalBrowser_OnClick
      protected void OpenInExternalBrowser_OnClick(Object obj, EventArgs ea)
      {
         OpenInExternalBrowser();
      } //OpenInExternalBrowser_OnClick

      //IsWebUrl
      private static bool IsWebUrl(string url)
      {
         Uri uri;
         return Uri.TryCreate(url, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
      } //IsWebUrl

      //OpenInExternalBrowser
      private void OpenInExternalBrowser()
      {
         // Opens the selected article in the system browser with the same URL check as
         // OpenInBrowser, but does not mark it as read.
         try
         {
            if (FeedTree.SelectedNode != null)
            {
               if (FeedTree.SelectedNode.Level != 0)
               {
                  string url = FeedTree.SelectedNode.Name;
                  if (!IsWebUrl(url))
                  {
                     throw new ArgumentException("Unsupported article url: " + url);
                  }
                  NativeMethods.OpenUrl(url);
               }
            }
         }
         catch (Exception e)
         {
            MyMessageBoxError messageBox = new MyMessageBoxError(e.Message, e.StackTrace);
            messageBox.ShowDialog(this);
         }
      } //OpenInExternalBrowser

      //Dispose
      protected override void Dispose(bool disposing)
      {
         // Disposes the designer's component container, which holds the menu, image lists and tray
         // icon.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      } //Dispose

#region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.ToolBar MainToolBar;
        private System.Windows.Forms.ToolBarButton toolBarButtonAdd;
        private System.Windows.Forms.ToolBarButton toolBarButtonRemove;
        private System.Windows.Forms.ToolBarButton toolBarButtonRefresh;
        private System.Windows.Forms.ImageList imageListButtons;
        /// <summary>
        /// Root node names are feed titles or "fav"; article node names are URLs. Most lookups in
        /// this class rely on these names.
        /// </summary>
        private System.Windows.Forms.TreeView FeedTree;
        private System.Windows.Forms.StatusBar MainStatusBar;
        private System.Windows.Forms.MenuItem menuItemItems;
        private System.Windows.Forms.MenuItem MenuItemFeed;
        private System.Windows.Forms.MenuItem MenuItemHelp;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        /// <summary>
        /// A toggle button whose Pushed state RefreshFeedDisplay checks to decide whether to hide
        /// read articles after a rebuild.
        /// </summary>
        private System.Windows.Forms.ToolBarButton toolBarButtonAsRead;
        private System.Windows.Forms.MenuItem menuItemAdd;
        private System.Windows.Forms.MenuItem menuItemRemove;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItemRefresh;
        private System.Windows.Forms.MenuItem menuItemHideRead;
        private System.Windows.Forms.MenuItem menuItemExportAsXml;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemAbout;
        /// <summary>
        /// Empty in the designer and filled on each popup by ContextMenuItems_Popup.
        /// </summary>
        private System.Windows.Forms.ContextMenu ContextMenuItems;
        private System.Windows.Forms.MenuItem menuItemEmailLink;
        private System.Windows.Forms.MenuItem menuItemMarkAsRead;
        /// <summary>
        /// Starts with the gray "Type to search" placeholder, and other code compares Text to that
        /// string to tell an empty box from a real search.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.MenuItem menuItemOpenInBrowser;
        private System.Windows.Forms.MenuItem menuItemCopyLink;
        private System.Windows.Forms.ToolBarButton toolBarButtonStar;
        private System.Windows.Forms.ImageList imageListFavorite;
        private System.Windows.Forms.MenuItem menuItemMarkAsFavorite;
        private System.Windows.Forms.MenuItem menuItemRemoveFavorite;
        private System.Windows.Forms.MenuItem menuItemProperties;
        private System.Windows.Forms.MenuItem menuItemFetchFeed;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButtonOpenBrowser;
        private System.Windows.Forms.ToolBarButton toolBarButtonCopyUrl;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemRecommendedFeeds;
        private System.Windows.Forms.MenuItem menuItemAdvanced;
        private System.Windows.Forms.MenuItem menuItemScripting;
        /// <summary>
        /// The left panel shows counts and progress, the center one unread/total for the selected
        /// feed, and the right one short-lived messages.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel statusBarPanelLeft;
        private System.Windows.Forms.StatusBarPanel statusBarPanelCenter;
        private System.Windows.Forms.StatusBarPanel statusBarPanelRight;
        private System.Windows.Forms.MenuItem menuItemRefreshAllFeeds;
        private System.Windows.Forms.MenuItem menuItemHomepage;
        private System.Windows.Forms.NotifyIcon notifyIconCrayfish;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButtonExpand;
        private System.Windows.Forms.ToolBarButton toolBarButtonCollapse;
        private System.Windows.Forms.MenuItem menuItemExpandAll;
        private System.Windows.Forms.MenuItem menuItemCollapseAll;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton toolBarButtonCreateFromSearch;
        private System.Windows.Forms.MenuItem menuItemCreateFeedFromSearch;
        private System.Windows.Forms.ContextMenu contextMenuTray;
        private System.Windows.Forms.MenuItem menuItemScriptManager;
        private System.Windows.Forms.MenuItem menuItemHostOnWebServer;
        private System.Windows.Forms.MenuItem menuItemMarkAllAsRead;
        private System.Windows.Forms.MenuItem menuItemMarkFeedAsRead;
        private System.Windows.Forms.MenuItem menuItemRegister;
        /// <summary>
        /// Shown only when the internal reader is enabled; InitReadingPanel sets its place and
        /// size.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowserReader;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton toolBarButtonCopyArticleText;
        private System.Windows.Forms.ToolBarButton toolBarButtonOpenInExternalBrowser;
        private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
        /// <summary>
        /// Back and Next are hidden in the designer. InitReadingPanel only enables or disables
        /// them.
        /// </summary>
        private System.Windows.Forms.ToolBarButton toolBarButtonBack;
        private System.Windows.Forms.ToolBarButton toolBarButtonNext;

        //InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemExportAsXml = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItemProperties = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.MenuItemFeed = new System.Windows.Forms.MenuItem();
            this.menuItemAdd = new System.Windows.Forms.MenuItem();
            this.menuItemRemove = new System.Windows.Forms.MenuItem();
            this.menuItemMarkFeedAsRead = new System.Windows.Forms.MenuItem();
            this.menuItemCreateFeedFromSearch = new System.Windows.Forms.MenuItem();
            this.menuItemHostOnWebServer = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemFetchFeed = new System.Windows.Forms.MenuItem();
            this.menuItemRefresh = new System.Windows.Forms.MenuItem();
            this.menuItemHideRead = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemCollapseAll = new System.Windows.Forms.MenuItem();
            this.menuItemExpandAll = new System.Windows.Forms.MenuItem();
            this.menuItemMarkAllAsRead = new System.Windows.Forms.MenuItem();
            this.menuItemRefreshAllFeeds = new System.Windows.Forms.MenuItem();
            this.menuItemRecommendedFeeds = new System.Windows.Forms.MenuItem();
            this.menuItemItems = new System.Windows.Forms.MenuItem();
            this.menuItemOpenInBrowser = new System.Windows.Forms.MenuItem();
            this.menuItemMarkAsRead = new System.Windows.Forms.MenuItem();
            this.menuItemEmailLink = new System.Windows.Forms.MenuItem();
            this.menuItemCopyLink = new System.Windows.Forms.MenuItem();
            this.menuItemMarkAsFavorite = new System.Windows.Forms.MenuItem();
            this.menuItemRemoveFavorite = new System.Windows.Forms.MenuItem();
            this.menuItemAdvanced = new System.Windows.Forms.MenuItem();
            this.menuItemScripting = new System.Windows.Forms.MenuItem();
            this.menuItemScriptManager = new System.Windows.Forms.MenuItem();
            this.MenuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItemHomepage = new System.Windows.Forms.MenuItem();
            this.menuItemRegister = new System.Windows.Forms.MenuItem();
            this.MainToolBar = new System.Windows.Forms.ToolBar();
            this.toolBarButtonAdd = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRemove = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRefresh = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonAsRead = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonStar = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonOpenBrowser = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCopyUrl = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExpand = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCollapse = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCreateFromSearch = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCopyArticleText = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonOpenInExternalBrowser = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonBack = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonNext = new System.Windows.Forms.ToolBarButton();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.FeedTree = new System.Windows.Forms.TreeView();
            this.imageListFavorite = new System.Windows.Forms.ImageList(this.components);
            this.MainStatusBar = new System.Windows.Forms.StatusBar();
            this.statusBarPanelLeft = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelCenter = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelRight = new System.Windows.Forms.StatusBarPanel();
            this.ContextMenuItems = new System.Windows.Forms.ContextMenu();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.notifyIconCrayfish = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuTray = new System.Windows.Forms.ContextMenu();
            this.webBrowserReader = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelRight)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.MenuItemFeed,
            this.menuItemItems,
            this.menuItemAdvanced,
            this.MenuItemHelp});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemExportAsXml,
            this.menuItem7,
            this.menuItemProperties,
            this.menuItemExit});
            this.menuItemFile.Text = "File";
            this.menuItemFile.Popup += new System.EventHandler(this.menuItemFile_Popup);
            // 
            // menuItemExportAsXml
            // 
            this.menuItemExportAsXml.Index = 0;
            this.menuItemExportAsXml.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.menuItemExportAsXml.Text = "Export As Xml...";
            this.menuItemExportAsXml.Click += new System.EventHandler(this.menuItemExportAsXml_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 1;
            this.menuItem7.Text = "-";
            // 
            // menuItemProperties
            // 
            this.menuItemProperties.Index = 2;
            this.menuItemProperties.Text = "Properties...";
            this.menuItemProperties.Click += new System.EventHandler(this.menuItemProperties_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 3;
            this.menuItemExit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // MenuItemFeed
            // 
            this.MenuItemFeed.Index = 1;
            this.MenuItemFeed.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAdd,
            this.menuItemRemove,
            this.menuItemMarkFeedAsRead,
            this.menuItemCreateFeedFromSearch,
            this.menuItemHostOnWebServer,
            this.menuItem3,
            this.menuItemFetchFeed,
            this.menuItemRefresh,
            this.menuItemHideRead,
            this.menuItem1,
            this.menuItemCollapseAll,
            this.menuItemExpandAll,
            this.menuItemMarkAllAsRead,
            this.menuItemRefreshAllFeeds,
            this.menuItemRecommendedFeeds});
            this.MenuItemFeed.Text = "Feed";
            this.MenuItemFeed.Popup += new System.EventHandler(this.MenuItemFeed_Popup);
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Index = 0;
            this.menuItemAdd.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.menuItemAdd.Text = "Add...";
            this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
            // 
            // menuItemRemove
            // 
            this.menuItemRemove.Index = 1;
            this.menuItemRemove.Text = "Remove...";
            this.menuItemRemove.Click += new System.EventHandler(this.menuItemRemove_Click);
            // 
            // menuItemMarkFeedAsRead
            // 
            this.menuItemMarkFeedAsRead.Index = 2;
            this.menuItemMarkFeedAsRead.Text = "Mark Feed As Read";
            this.menuItemMarkFeedAsRead.Click += new System.EventHandler(this.menuItemMarkFeedAsRead_Click);
            // 
            // menuItemCreateFeedFromSearch
            // 
            this.menuItemCreateFeedFromSearch.Index = 3;
            this.menuItemCreateFeedFromSearch.Text = "Create Feed From Search";
            this.menuItemCreateFeedFromSearch.Click += new System.EventHandler(this.menuItemCreateFeedFromSearch_Click);
            // 
            // menuItemHostOnWebServer
            // 
            this.menuItemHostOnWebServer.Index = 4;
            this.menuItemHostOnWebServer.Text = "Host On Web Server";
            this.menuItemHostOnWebServer.Click += new System.EventHandler(this.menuItemHostOnWebServer_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 5;
            this.menuItem3.Text = "-";
            // 
            // menuItemFetchFeed
            // 
            this.menuItemFetchFeed.Index = 6;
            this.menuItemFetchFeed.Text = "Fetch...";
            this.menuItemFetchFeed.Click += new System.EventHandler(this.menuItemFetchFeed_Click);
            // 
            // menuItemRefresh
            // 
            this.menuItemRefresh.Index = 7;
            this.menuItemRefresh.Text = "Refresh";
            this.menuItemRefresh.Click += new System.EventHandler(this.menuItemRefresh_Click);
            // 
            // menuItemHideRead
            // 
            this.menuItemHideRead.Index = 8;
            this.menuItemHideRead.Text = "Hide/Show Read Articles";
            this.menuItemHideRead.Click += new System.EventHandler(this.menuItemHideRead_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 9;
            this.menuItem1.Text = "-";
            // 
            // menuItemCollapseAll
            // 
            this.menuItemCollapseAll.Index = 10;
            this.menuItemCollapseAll.Text = "Collapse All";
            this.menuItemCollapseAll.Click += new System.EventHandler(this.menuItemCollapseAll_Click);
            // 
            // menuItemExpandAll
            // 
            this.menuItemExpandAll.Index = 11;
            this.menuItemExpandAll.Text = "Expand All";
            this.menuItemExpandAll.Click += new System.EventHandler(this.menuItemExpandAll_Click);
            // 
            // menuItemMarkAllAsRead
            // 
            this.menuItemMarkAllAsRead.Index = 12;
            this.menuItemMarkAllAsRead.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            this.menuItemMarkAllAsRead.Text = "Mark All Feeds As Read";
            this.menuItemMarkAllAsRead.Click += new System.EventHandler(this.menuItemMarkAllAsRead_Click);
            // 
            // menuItemRefreshAllFeeds
            // 
            this.menuItemRefreshAllFeeds.Index = 13;
            this.menuItemRefreshAllFeeds.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.menuItemRefreshAllFeeds.Text = "Refresh All Feeds";
            this.menuItemRefreshAllFeeds.Click += new System.EventHandler(this.menuItemRefreshAllFeeds_Click);
            // 
            // menuItemRecommendedFeeds
            // 
            this.menuItemRecommendedFeeds.Index = 14;
            this.menuItemRecommendedFeeds.Text = "Recommended Feeds...";
            this.menuItemRecommendedFeeds.Click += new System.EventHandler(this.menuItemRecommendedFeeds_Click);
            // 
            // menuItemItems
            // 
            this.menuItemItems.Index = 2;
            this.menuItemItems.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOpenInBrowser,
            this.menuItemMarkAsRead,
            this.menuItemEmailLink,
            this.menuItemCopyLink,
            this.menuItemMarkAsFavorite,
            this.menuItemRemoveFavorite});
            this.menuItemItems.Text = "Article";
            this.menuItemItems.Popup += new System.EventHandler(this.menuItemItems_Popup);
            // 
            // menuItemOpenInBrowser
            // 
            this.menuItemOpenInBrowser.Index = 0;
            this.menuItemOpenInBrowser.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.menuItemOpenInBrowser.Text = "Read Article";
            this.menuItemOpenInBrowser.Click += new System.EventHandler(this.menuItemOpenInBrowser_Click);
            // 
            // menuItemMarkAsRead
            // 
            this.menuItemMarkAsRead.Index = 1;
            this.menuItemMarkAsRead.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.menuItemMarkAsRead.Text = "Mark As Read";
            this.menuItemMarkAsRead.Click += new System.EventHandler(this.menuItemMarkAsRead_Click);
            // 
            // menuItemEmailLink
            // 
            this.menuItemEmailLink.Index = 2;
            this.menuItemEmailLink.Text = "Email Url";
            this.menuItemEmailLink.Click += new System.EventHandler(this.menuItemEmailLink_Click);
            // 
            // menuItemCopyLink
            // 
            this.menuItemCopyLink.Index = 3;
            this.menuItemCopyLink.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menuItemCopyLink.Text = "&Copy Url";
            this.menuItemCopyLink.Click += new System.EventHandler(this.menuItemCopyLink_Click);
            // 
            // menuItemMarkAsFavorite
            // 
            this.menuItemMarkAsFavorite.Index = 4;
            this.menuItemMarkAsFavorite.Text = "Mark As Favorite";
            this.menuItemMarkAsFavorite.Click += new System.EventHandler(this.menuItemMarkAsFavorite_Click);
            // 
            // menuItemRemoveFavorite
            // 
            this.menuItemRemoveFavorite.Index = 5;
            this.menuItemRemoveFavorite.Text = "Remove Favorite";
            this.menuItemRemoveFavorite.Click += new System.EventHandler(this.menuItemRemoveFavorite_Click);
            // 
            // menuItemAdvanced
            // 
            this.menuItemAdvanced.Index = 3;
            this.menuItemAdvanced.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemScripting,
            this.menuItemScriptManager});
            this.menuItemAdvanced.Text = "Script Management";
            this.menuItemAdvanced.Popup += new System.EventHandler(this.menuItemAdvanced_Popup);
            // 
            // menuItemScripting
            // 
            this.menuItemScripting.Index = 0;
            this.menuItemScripting.Text = "Edit Scripts...";
            this.menuItemScripting.Click += new System.EventHandler(this.menuItemScripting_Click);
            // 
            // menuItemScriptManager
            // 
            this.menuItemScriptManager.Index = 1;
            this.menuItemScriptManager.Text = "Manage Scripts...";
            this.menuItemScriptManager.Click += new System.EventHandler(this.menuItemScriptManager_Click);
            // 
            // MenuItemHelp
            // 
            this.MenuItemHelp.Index = 4;
            this.MenuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAbout,
            this.menuItemHomepage,
            this.menuItemRegister});
            this.MenuItemHelp.Text = "Help";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 0;
            this.menuItemAbout.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.menuItemAbout.Text = "About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // menuItemHomepage
            // 
            this.menuItemHomepage.Index = 1;
            this.menuItemHomepage.Text = "Homepage...";
            this.menuItemHomepage.Click += new System.EventHandler(this.menuItemHomepage_Click);
            // 
            // menuItemRegister
            // 
            this.menuItemRegister.Index = 2;
            this.menuItemRegister.Text = "Register....";
            this.menuItemRegister.Click += new System.EventHandler(this.menuItemRegister_Click);
            // 
            // MainToolBar
            // 
            this.MainToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.MainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonAdd,
            this.toolBarButtonRemove,
            this.toolBarButtonRefresh,
            this.toolBarButton1,
            this.toolBarButtonAsRead,
            this.toolBarButtonStar,
            this.toolBarButton2,
            this.toolBarButtonOpenBrowser,
            this.toolBarButtonCopyUrl,
            this.toolBarButton3,
            this.toolBarButtonExpand,
            this.toolBarButtonCollapse,
            this.toolBarButton4,
            this.toolBarButtonCreateFromSearch,
            this.toolBarButton5,
            this.toolBarButtonPrint,
            this.toolBarButtonCopyArticleText,
            this.toolBarButtonOpenInExternalBrowser,
            this.toolBarButtonBack,
            this.toolBarButtonNext});
            this.MainToolBar.DropDownArrows = true;
            this.MainToolBar.ImageList = this.imageListButtons;
            this.MainToolBar.Location = new System.Drawing.Point(0, 0);
            this.MainToolBar.Name = "MainToolBar";
            this.MainToolBar.ShowToolTips = true;
            this.MainToolBar.Size = new System.Drawing.Size(982, 28);
            this.MainToolBar.TabIndex = 0;
            this.MainToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.MainToolBar_ButtonClick);
            // 
            // toolBarButtonAdd
            // 
            this.toolBarButtonAdd.ImageIndex = 5;
            this.toolBarButtonAdd.Name = "toolBarButtonAdd";
            this.toolBarButtonAdd.ToolTipText = "Add Feed";
            // 
            // toolBarButtonRemove
            // 
            this.toolBarButtonRemove.ImageIndex = 6;
            this.toolBarButtonRemove.Name = "toolBarButtonRemove";
            this.toolBarButtonRemove.ToolTipText = "Remove Feed";
            // 
            // toolBarButtonRefresh
            // 
            this.toolBarButtonRefresh.ImageIndex = 2;
            this.toolBarButtonRefresh.Name = "toolBarButtonRefresh";
            this.toolBarButtonRefresh.ToolTipText = "Refresh";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonAsRead
            // 
            this.toolBarButtonAsRead.ImageIndex = 0;
            this.toolBarButtonAsRead.Name = "toolBarButtonAsRead";
            this.toolBarButtonAsRead.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonAsRead.ToolTipText = "Hide/Show Read Articles";
            // 
            // toolBarButtonStar
            // 
            this.toolBarButtonStar.ImageIndex = 8;
            this.toolBarButtonStar.Name = "toolBarButtonStar";
            this.toolBarButtonStar.ToolTipText = "Mark As Favorite";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonOpenBrowser
            // 
            this.toolBarButtonOpenBrowser.ImageIndex = 9;
            this.toolBarButtonOpenBrowser.Name = "toolBarButtonOpenBrowser";
            this.toolBarButtonOpenBrowser.ToolTipText = "Read Article";
            // 
            // toolBarButtonCopyUrl
            // 
            this.toolBarButtonCopyUrl.ImageIndex = 10;
            this.toolBarButtonCopyUrl.Name = "toolBarButtonCopyUrl";
            this.toolBarButtonCopyUrl.ToolTipText = "Copy Url";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Name = "toolBarButton3";
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonExpand
            // 
            this.toolBarButtonExpand.ImageIndex = 4;
            this.toolBarButtonExpand.Name = "toolBarButtonExpand";
            this.toolBarButtonExpand.ToolTipText = "Expand all";
            // 
            // toolBarButtonCollapse
            // 
            this.toolBarButtonCollapse.ImageIndex = 3;
            this.toolBarButtonCollapse.Name = "toolBarButtonCollapse";
            this.toolBarButtonCollapse.ToolTipText = "Collapse all";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Name = "toolBarButton4";
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonCreateFromSearch
            // 
            this.toolBarButtonCreateFromSearch.ImageIndex = 7;
            this.toolBarButtonCreateFromSearch.Name = "toolBarButtonCreateFromSearch";
            this.toolBarButtonCreateFromSearch.ToolTipText = "Create feed from search results";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Name = "toolBarButton5";
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.ImageIndex = 12;
            this.toolBarButtonPrint.Name = "toolBarButtonPrint";
            this.toolBarButtonPrint.ToolTipText = "Print...";
            // 
            // toolBarButtonCopyArticleText
            // 
            this.toolBarButtonCopyArticleText.ImageIndex = 11;
            this.toolBarButtonCopyArticleText.Name = "toolBarButtonCopyArticleText";
            this.toolBarButtonCopyArticleText.ToolTipText = "Copy Article Text To Clipboard";
            // 
            // toolBarButtonOpenInExternalBrowser
            // 
            this.toolBarButtonOpenInExternalBrowser.ImageIndex = 13;
            this.toolBarButtonOpenInExternalBrowser.Name = "toolBarButtonOpenInExternalBrowser";
            this.toolBarButtonOpenInExternalBrowser.ToolTipText = "Open In External Browser....";
            // 
            // toolBarButtonBack
            // 
            this.toolBarButtonBack.ImageIndex = 14;
            this.toolBarButtonBack.Name = "toolBarButtonBack";
            this.toolBarButtonBack.ToolTipText = "Previous page";
            this.toolBarButtonBack.Visible = false;
            // 
            // toolBarButtonNext
            // 
            this.toolBarButtonNext.ImageIndex = 15;
            this.toolBarButtonNext.Name = "toolBarButtonNext";
            this.toolBarButtonNext.ToolTipText = "Next page";
            this.toolBarButtonNext.Visible = false;
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "mark-as-read.png");
            this.imageListButtons.Images.SetKeyName(1, "broom.png");
            this.imageListButtons.Images.SetKeyName(2, "arrow_refresh.png");
            this.imageListButtons.Images.SetKeyName(3, "collapse.png");
            this.imageListButtons.Images.SetKeyName(4, "expand.png");
            this.imageListButtons.Images.SetKeyName(5, "feed_add.png");
            this.imageListButtons.Images.SetKeyName(6, "feed_delete.png");
            this.imageListButtons.Images.SetKeyName(7, "feed_disk.png");
            this.imageListButtons.Images.SetKeyName(8, "star.png");
            this.imageListButtons.Images.SetKeyName(9, "world_go.png");
            this.imageListButtons.Images.SetKeyName(10, "world_link.png");
            this.imageListButtons.Images.SetKeyName(11, "page_copy.png");
            this.imageListButtons.Images.SetKeyName(12, "printer_color.png");
            this.imageListButtons.Images.SetKeyName(13, "world.png");
            this.imageListButtons.Images.SetKeyName(14, "arrow_left.png");
            this.imageListButtons.Images.SetKeyName(15, "arrow_right.png");
            // 
            // FeedTree
            // 
            this.FeedTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FeedTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FeedTree.FullRowSelect = true;
            this.FeedTree.HideSelection = false;
            this.FeedTree.ImageIndex = 0;
            this.FeedTree.ImageList = this.imageListFavorite;
            this.FeedTree.Location = new System.Drawing.Point(0, 27);
            this.FeedTree.Name = "FeedTree";
            this.FeedTree.SelectedImageIndex = 0;
            this.FeedTree.ShowLines = false;
            this.FeedTree.ShowNodeToolTips = true;
            this.FeedTree.Size = new System.Drawing.Size(430, 485);
            this.FeedTree.TabIndex = 1;
            this.FeedTree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.FeedTree_AfterCollapse);
            this.FeedTree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.FeedTree_AfterExpand);
            this.FeedTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.FeedTree_BeforeSelect);
            this.FeedTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FeedTree_AfterSelect);
            this.FeedTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.FeedTree_NodeMouseClick);
            this.FeedTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.FeedTree_NodeMouseDoubleClick);
            // 
            // imageListFavorite
            // 
            this.imageListFavorite.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFavorite.ImageStream")));
            this.imageListFavorite.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFavorite.Images.SetKeyName(0, "star.png");
            // 
            // MainStatusBar
            // 
            this.MainStatusBar.Location = new System.Drawing.Point(0, 513);
            this.MainStatusBar.Name = "MainStatusBar";
            this.MainStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelLeft,
            this.statusBarPanelCenter,
            this.statusBarPanelRight});
            this.MainStatusBar.ShowPanels = true;
            this.MainStatusBar.Size = new System.Drawing.Size(982, 25);
            this.MainStatusBar.TabIndex = 2;
            this.MainStatusBar.Text = "statusBar1";
            // 
            // statusBarPanelLeft
            // 
            this.statusBarPanelLeft.Name = "statusBarPanelLeft";
            this.statusBarPanelLeft.Width = 380;
            // 
            // statusBarPanelCenter
            // 
            this.statusBarPanelCenter.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanelCenter.Name = "statusBarPanelCenter";
            this.statusBarPanelCenter.Width = 150;
            // 
            // statusBarPanelRight
            // 
            this.statusBarPanelRight.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanelRight.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelRight.Name = "statusBarPanelRight";
            this.statusBarPanelRight.Width = 435;
            // 
            // ContextMenuItems
            // 
            this.ContextMenuItems.Popup += new System.EventHandler(this.ContextMenuItems_Popup);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearch.ForeColor = System.Drawing.Color.Gray;
            this.textBoxSearch.Location = new System.Drawing.Point(824, 2);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(156, 23);
            this.textBoxSearch.TabIndex = 3;
            this.textBoxSearch.Text = "Type to search";
            this.textBoxSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxSearch_MouseClick);
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // notifyIconCrayfish
            // 
            this.notifyIconCrayfish.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIconCrayfish.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconCrayfish.Icon")));
            this.notifyIconCrayfish.Text = "Crayfish";
            this.notifyIconCrayfish.Visible = true;
            this.notifyIconCrayfish.DoubleClick += new System.EventHandler(this.notifyIconCrayfish_DoubleClick);
            // 
            // contextMenuTray
            // 
            this.contextMenuTray.Popup += new System.EventHandler(this.contextMenuTray_Popup);
            // 
            // webBrowserReader
            // 
            this.webBrowserReader.AllowWebBrowserDrop = false;
            this.webBrowserReader.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserReader.Location = new System.Drawing.Point(480, 91);
            this.webBrowserReader.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserReader.Name = "webBrowserReader";
            this.webBrowserReader.ScriptErrorsSuppressed = true;
            this.webBrowserReader.Size = new System.Drawing.Size(250, 250);
            this.webBrowserReader.TabIndex = 0;
            this.webBrowserReader.WebBrowserShortcutsEnabled = false;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(982, 538);
            this.Controls.Add(this.webBrowserReader);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.MainStatusBar);
            this.Controls.Add(this.FeedTree);
            this.Controls.Add(this.MainToolBar);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(100, 100);
            this.Menu = this.mainMenu1;
            this.Name = "MainWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Crayfish";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWindow_FormClosed);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.Shown += new System.EventHandler(this.MainWindow_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainWindow_KeyDown);
            this.Resize += new System.EventHandler(this.MainWindow_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        } //InitializeComponent
#endregion //Windows Form Designer generated code
   } //MainWindow
} //Crayfish
