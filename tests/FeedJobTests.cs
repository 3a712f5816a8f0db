/*
 * Drives the main window through the user's feed jobs against RSS documents that a per-test
 * FeedServer serves on loopback: adding, removing, refreshing, reading, marking, favourites,
 * copying, export, the tray icon and restart. Most tests begin with StartWithAlpha, which stores
 * an Alpha document on the server, starts the window through the base class and subscribes to the
 * feed. The tests then act through menus, toolbar buttons and keys, and check the tree, the status
 * bar, the settings and the files under m_Path. Dialogs are answered by handlers registered with
 * Ui.WhenShown before the action that shows them. Several tests stop the window and start a new
 * one to check what is kept across a restart.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Crayfish.Properties;
using Xunit;

namespace Crayfish.Tests
{
    /// <summary>
    /// The feed jobs, run from the main window on feeds served from loopback.
    /// </summary>
    public class FeedJobTests : WindowTest
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// server, port and set of documents.
        /// </summary>
        private readonly FeedServer m_Server = new FeedServer();

        /// <summary>
        /// Closing the server first makes its listener's GetContext throw, which ends the serving
        /// thread before the base class cleans up.
        /// </summary>
        public override void Dispose()
        {
            m_Server.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Gives the texts of the child nodes under the top-level node named feed, in tree order;
        /// it is also used with "fav" for favourites. Nodes[feed] returns null for an unknown name,
        /// so a missing feed fails here with a NullReferenceException.
        /// </summary>
        private static string[] Articles(MainWindow window, string feed)
        {
            return Tree(window).Nodes[feed].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
        }

        /// <summary>
        /// The document is stored before AddFeed so the subscription fetches these items at once
        /// and the returned window already shows them.
        /// </summary>
        private MainWindow StartWithAlpha(params string[] items)
        {
            m_Server["a.xml"] = m_Server.Rss("Alpha", items);
            MainWindow window = Start();
            AddFeed(window, m_Server.Root + "a.xml");
            return window;
        }

        /// <summary>
        /// Selects a feed node, or an article node after expanding its feed as a user does.
        /// </summary>
        private static void Select(MainWindow window, string feed, string article = null)
        {
            TreeNode node = Tree(window).Nodes[feed];
            if (article != null)
            {
                node.Expand();
                // First throws InvalidOperationException when no article of the expanded feed has
                // that text.
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == article);
            }
            Tree(window).SelectedNode = node;
        }

        [Fact]
        public void AddShowsTheFeedExpandedAndABadUrlAddsNothing()
        {
            MainWindow window = StartWithAlpha("one", "two");
            // A newly added feed node starts expanded and lists its items in document order.
            Assert.True(Tree(window).Nodes["Alpha"].IsExpanded);
            Assert.Equal(new[] { "one", "two" }, Articles(window, "Alpha"));
            Assert.Equal("Subscribed feeds: 1", Status(window, "statusBarPanelLeft"));

            string error = null;
            // The handler is registered before AddFeed so the error box from the failed fetch is
            // read and closed. The server answers 404 for a path it does not hold, and the message
            // is expected to carry that status.
            Ui.WhenShown<MyMessageBoxError>(dialog => { error = Ui.Find<Label>(dialog).Text; dialog.Close(); });
            AddFeed(window, m_Server.Root + "missing.xml");
            Assert.Contains("404", error);
            // The two nodes are the favourites node and Alpha, so the failed URL added nothing.
            Assert.Equal(2, Tree(window).Nodes.Count);
            Stop(window);
        }

        [Fact]
        public void RemoveAsksFirstAndDontAskAgainTurnsTheQuestionOff()
        {
            MainWindow window = StartWithAlpha("one");
            Select(window, "Alpha");
            // Ticking the box before accepting both removes the feed and turns
            // ShowRemoveFeedConfirmation off in the registry.
            Ui.WhenShown<MyMessageBoxAsk>(dialog =>
            {
                Ui.Find<CheckBox>(dialog).Checked = true;
                dialog.AcceptButton.PerformClick();
            });
            Key(window, Keys.Delete);
            Assert.False(Tree(window).Nodes.ContainsKey("Alpha"));
            Assert.False(m_Registry.ShowRemoveFeedConfirmation);

            // No handler is registered for the second removal; it relies on the question being
            // off. The status bar then counts zero feeds.
            AddFeed(window, m_Server.Root + "a.xml");
            Select(window, "Alpha");
            Ui.Click(window, "menuItemRemove");
            Assert.Equal("Subscribed feeds: 0", Status(window, "statusBarPanelLeft"));
            Stop(window);
        }

        [Fact]
        public void RefreshFetchesNewArticlesAndFetchKeepsTheCountAsked()
        {
            MainWindow window = StartWithAlpha("one");
            // The server now holds two newer items ahead of "one", and the window shows only "one"
            // until the refresh.
            m_Server["a.xml"] = m_Server.Rss("Alpha", "three", "two", "one");
            Select(window, "Alpha");
            Press(window, "toolBarButtonRefresh");
            Assert.Equal(new[] { "three", "two", "one" }, Articles(window, "Alpha"));

            // Fetch asks for an article count first; with 1 only the first item of the document,
            // "three", remains.
            Ui.WhenShown<FetchArticlesCountDialog>(dialog =>
            {
                Ui.Find<NumericUpDown>(dialog).Value = 1;
                dialog.AcceptButton.PerformClick();
            });
            Ui.Click(window, "menuItemFetchFeed");
            Assert.Equal(new[] { "three" }, Articles(window, "Alpha"));
            Stop(window);
        }

        [Fact]
        public void RefreshAllNotifiesNewArticlesOfFeedsWithNotificationAndSpeaks()
        {
            // SpeechSynthesizer writes what it speaks to the console, so Console.Out is redirected
            // to a StringWriter around the refresh.
            Settings.Default.SpokenNotifications = true;
            m_Server["b.xml"] = m_Server.Rss("Beta", "x");
            MainWindow window = StartWithAlpha("one");
            AddFeed(window, m_Server.Root + "b.xml");
            // Beta's notification is turned off on the manager held in the window's private field.
            // Beta also gains "y", but only Alpha should appear in the balloon.
            Ui.Get<IFeedManager>(window, "m_FeedManager").GetFeedByTitle("Beta").HasNotification = false;
            m_Server["a.xml"] = m_Server.Rss("Alpha", "three", "two", "one");
            m_Server["b.xml"] = m_Server.Rss("Beta", "y", "x");
            NotifyIcon tray = Ui.Get<NotifyIcon>(window, "notifyIconCrayfish");
            StringWriter console = new StringWriter();
            TextWriter oldConsole = Console.Out;
            Console.SetOut(console);
            try
            {
                Key(window, Keys.F5);
                // The refresh runs apart from this call, so the test waits until the balloon has
                // text and the sync flag is cleared before checking anything.
                Ui.PumpUntil(() => tray.BalloonTipText != "" && !Ui.Get<bool>(window, "m_IsSyncOnGoing"));
            }
            finally
            {
                // Restored in finally so that a failure here doesn't leave later output going into
                // the StringWriter.
                Console.SetOut(oldConsole);
            }
            // Alpha went from one article to three, which gives "2 new articles". Beta's new
            // article is not listed because its notification is off.
            Assert.Equal("Alpha: 2 new articles" + Environment.NewLine, tray.BalloonTipText);
            Assert.Contains("2 new articles available", console.ToString());
            Assert.Equal(new[] { "three", "two", "one" }, Articles(window, "Alpha"));
            Stop(window);
        }

        [Fact]
        public void CloseDuringARefreshWaitsBehindClosingConnections()
        {
            MainWindow window = StartWithAlpha("one");
            // Every answer now waits 1500 ms, so the refresh is still running when the window is
            // closed.
            m_Server.Delay = 1500;
            Ui.Click(window, "menuItemRefreshAllFeeds");
            // Waits until the sync has started so that Stop is sure to land in the middle of it.
            Ui.PumpUntil(() => Ui.Get<bool>(window, "m_IsSyncOnGoing"));
            bool shown = false;
            // Registered before Stop, which is expected to show the closing-connections dialog
            // while the fetch is under way.
            Ui.WhenShown<ClosingConnectionsDialog>(dialog => shown = true);
            Stop(window);
            Assert.True(shown);
            // feeds.xml is still written once the close goes through.
            Assert.True(File.Exists(m_Path + "feeds.xml"));
        }

        [Fact]
        public void ReadArticleOpensTheBrowserOrTheReaderAndMarksItRead()
        {
            MainWindow window = StartWithAlpha("one", "two");
            Select(window, "Alpha", "one");
            // Return opens the article's link outside the window, and TakeOpened gives back that
            // URL. The node turns BlueViolet, the colour a read article gets throughout these
            // tests.
            Key(window, Keys.Return);
            Assert.Equal(m_Server.Root + "one", TakeOpened());
            Assert.Equal(Color.BlueViolet, Tree(window).SelectedNode.ForeColor);
            Stop(window);

            // The setting is changed between the two runs, so the new window starts with the
            // internal reader on.
            Settings.Default.InternalReaderEnabled = true;
            // The page repeats one sentence 20 times inside the article element, and the test
            // looks for that text in the reader's HTML.
            m_Server["two"] = "<html><head><title>Two</title></head><body><div>Menu</div><article><h1>Two</h1><p>" +
                String.Concat(Enumerable.Repeat("The second article tells a long story about rivers. ", 20).ToArray()) +
                "</p></article></body></html>";
            window = Start();
            Select(window, "Alpha", "two");
            Ui.Click(window, "menuItemOpenInBrowser");
            // With the reader on, Open In Browser loads the page into the reader and records the
            // article as visited. VisitedItems is keyed by URL, as the later checks show, and its
            // values hold the title "two".
            Assert.Contains("long story about rivers", Ui.Get<string>(window, "m_LastArticleDocumentHtml"));
            Assert.Contains("two", Ui.Get<IFeedManager>(window, "m_FeedManager").VisitedItems.Values);
            // The toolbar button still sends the link to the external browser.
            Press(window, "toolBarButtonOpenInExternalBrowser");
            Assert.Equal(m_Server.Root + "two", TakeOpened());

            string local = new Uri(m_Path + "local.html").AbsoluteUri;
            File.WriteAllText(m_Path + "local.html", "<html><body><p>A file on this machine.</p></body></html>");
            // The Gamma item's link is replaced by the file: URI of a local page.
            m_Server["c.xml"] = m_Server.Rss("Gamma", "local").Replace(m_Server.Root + "local", local);
            AddFeed(window, m_Server.Root + "c.xml");
            Select(window, "Gamma", "local");
            string error = null;
            Ui.WhenShown<MyMessageBoxError>(dialog => { error = Ui.Find<Label>(dialog).Text; dialog.Close(); });
            Ui.Click(window, "menuItemOpenInBrowser");
            // The file: link is refused with an error box and is not recorded as visited.
            Assert.Equal("Unsupported article url: " + local, error);
            Assert.DoesNotContain(local, Ui.Get<IFeedManager>(window, "m_FeedManager").VisitedItems.Keys);
            Stop(window);
        }

        [Fact]
        public void MarkAsReadHideShowAndUnreadCount()
        {
            m_Server["b.xml"] = m_Server.Rss("Beta", "x");
            MainWindow window = StartWithAlpha("one", "two");
            AddFeed(window, m_Server.Root + "b.xml");
            Select(window, "Alpha");
            // The centre panel shows unread/total for the selected feed: 2/2 before any reading,
            // 1/2 once "one" is marked read.
            Assert.Equal("2/2", Status(window, "statusBarPanelCenter"));
            Select(window, "Alpha", "one");
            Ui.Click(window, "menuItemMarkAsRead");
            Select(window, "Alpha");
            Assert.Equal("1/2", Status(window, "statusBarPanelCenter"));

            // Hide Read drops the read article "one" from the tree and is stored in
            // Settings.Default.HideReadItems.
            Ui.Click(window, "menuItemHideRead");
            Assert.Equal(new[] { "two" }, Articles(window, "Alpha"));
            Assert.True(Settings.Default.HideReadItems);
            // The toolbar button undoes the hiding, and both articles show again.
            Press(window, "toolBarButtonAsRead");
            Assert.Equal(new[] { "one", "two" }, Articles(window, "Alpha"));

            Ui.Click(window, "menuItemHideRead");
            // Hiding is turned back on first, so Mark All As Read empties every feed in the tree,
            // Beta included.
            Ui.Click(window, "menuItemMarkAllAsRead");
            Assert.Empty(Articles(window, "Alpha"));
            Assert.Empty(Articles(window, "Beta"));
            Stop(window);
        }

        [Fact]
        public void FavoritesAreMarkedRemovedAndKeptInFavDat()
        {
            MainWindow window = StartWithAlpha("one", "two");
            Select(window, "Alpha", "one");
            // The star button and the context menu entry both add to the "fav" node, in the order
            // the articles were starred.
            Press(window, "toolBarButtonStar");
            Select(window, "Alpha", "two");
            Ui.ContextClick(window, "ContextMenuItems", "&Mark As Favorite");
            Assert.Equal(new[] { "one", "two" }, Articles(window, "fav"));

            Select(window, "fav", "two");
            Ui.Click(window, "menuItemRemoveFavorite");
            Assert.Equal(new[] { "one" }, Articles(window, "fav"));
            Stop(window);
            // After Stop, fav.dat has one line per favourite, with URL, title and summary joined
            // by "||||"; "two" is missing because it was removed.
            Assert.Equal(new[] { m_Server.Root + "one||||one||||About one" }, File.ReadAllLines(m_Path + "fav.dat"));
        }

        [Fact]
        public void CopyEmailExpandCollapseAndExpandedFeedsAtTheNextStart()
        {
            m_Server["b.xml"] = m_Server.Rss("Beta", "x");
            MainWindow window = StartWithAlpha("one");
            AddFeed(window, m_Server.Root + "b.xml");
            Select(window, "Alpha", "one");
            Ui.Click(window, "menuItemCopyLink");
            Assert.Equal(m_Server.Root + "one", Clipboard.GetText());
            Ui.Click(window, "menuItemEmailLink");
            // The subject holds the title and, in brackets, the feed, percent-escaped: spaces as
            // %20, ':' as %3A and the brackets as %28 and %29. The body holds the escaped URL.
            Assert.Equal("mailto:?subject=Article%20via%20Crayfish%3A%20one%20%28Alpha%29&body=" +
                Uri.EscapeDataString(m_Server.Root + "one"), TakeOpened());

            Press(window, "toolBarButtonExpand");
            // Both states are joined in one string so that a single failure shows both feeds at
            // once.
            Assert.Equal("True True", Tree(window).Nodes["Alpha"].IsExpanded + " " + Tree(window).Nodes["Beta"].IsExpanded);
            Press(window, "toolBarButtonCollapse");
            Assert.Equal("False False", Tree(window).Nodes["Alpha"].IsExpanded + " " + Tree(window).Nodes["Beta"].IsExpanded);
            // Only Beta is left expanded, and the restarted window has to bring back that state
            // for each feed.
            Tree(window).Nodes["Beta"].Expand();
            Stop(window);

            window = Start();
            Assert.True(Tree(window).Nodes["Beta"].IsExpanded);
            Assert.False(Tree(window).Nodes["Alpha"].IsExpanded);
            Stop(window);
        }

        [Fact]
        public void ExportWritesTheFeedsToTheChosenFolder()
        {
            string folder = m_Path + "export";
            Directory.CreateDirectory(folder);
            MainWindow window = StartWithAlpha("one");
            // The first export dialog is accepted without a folder. The nested handler answers the
            // dialog expected next with the real folder.
            Ui.WhenShown<ExportFeedsXmlDialog>(empty =>
            {
                empty.AcceptButton.PerformClick();
                Ui.WhenShown<ExportFeedsXmlDialog>(dialog =>
                {
                    Ui.Find<ComboBox>(dialog).Text = folder;
                    dialog.AcceptButton.PerformClick();
                });
            });
            Ui.Click(window, "menuItemExportAsXml");
            Assert.Contains("<Title>Alpha</Title>", File.ReadAllText(Path.Combine(folder, "feeds.xml")));
            Assert.True(File.Exists(Path.Combine(folder, "customfeeds.dat")));
            // The export path is remembered with a trailing separator.
            Assert.Equal(new[] { folder + Path.DirectorySeparatorChar }, Ui.Get<IFeedManager>(window, "m_FeedManager").LastExportPaths);
            Stop(window);
        }

        [Fact]
        public void AboutShowsItsDialogAndHomepageOpensTheSite()
        {
            MainWindow window = Start();
            bool shown = false;
            Ui.WhenShown<AboutDialog>(dialog => { shown = true; dialog.Close(); });
            Ui.Click(window, "menuItemAbout");
            Assert.True(shown);
            Ui.Click(window, "menuItemHomepage");
            Assert.Equal("http://www.homepage.example/crayfish/", TakeOpened());
            Stop(window);
        }

        [Fact]
        public void TrayIconBringsTheWindowBackAndItsExitCloses()
        {
            // With MinimizeToTray on, the tray icon is visible from the start.
            Settings.Default.MinimizeToTray = true;
            MainWindow window = Start();
            Assert.True(Ui.Get<NotifyIcon>(window, "notifyIconCrayfish").Visible);
            // Xvfb has no window manager to minimise the window: this is the state minimising
            // to the tray leaves it in.
            window.ShowInTaskbar = false;
            // The double-click handler is called directly rather than through a mouse event. It
            // has to give back the Normal state and the taskbar entry.
            Ui.Call(window, "notifyIconCrayfish_DoubleClick", null, EventArgs.Empty);
            Assert.Equal(FormWindowState.Normal, window.WindowState);
            Assert.True(window.ShowInTaskbar);
            // Exit in the tray menu disposes the window, so this test needs no Stop.
            Ui.ContextClick(window, "contextMenuTray", "&Exit");
            Ui.PumpUntil(() => window.IsDisposed);
        }

        [Fact]
        public void EverythingIsAsItWasAfterARestart()
        {
            // The trailing separator makes the folder match LastExportPaths exactly after the
            // restart.
            string folder = m_Path + "export" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            m_Server["a.xml"] = m_Server.Rss("Alpha", "one", "two", "three");
            // Starting with a URL argument shows the add-feed dialog for it, which the handler
            // simply accepts.
            Ui.WhenShown<AddFeedDialog>(dialog => dialog.AcceptButton.PerformClick());
            MainWindow window = Start(m_Server.Root + "a.xml");
            Select(window, "Alpha", "one");
            Ui.Click(window, "menuItemMarkAsRead");
            Ui.Click(window, "menuItemMarkAsFavorite");
            Ui.WhenShown<ExportFeedsXmlDialog>(dialog =>
            {
                Ui.Find<ComboBox>(dialog).Text = folder;
                dialog.AcceptButton.PerformClick();
            });
            Ui.Click(window, "menuItemExportAsXml");
            // Bounds set before Stop should be written to the settings.
            window.SetBounds(40, 50, 700, 500);
            Stop(window);
            // "two" is appended to removed.dat while the program is down. The restarted window
            // must leave it out of Alpha, and the file must still hold it afterwards.
            File.AppendAllText(m_Path + "removed.dat", m_Server.Root + "two" + Environment.NewLine);
            // A null document makes the server answer 404, so what the restarted window shows
            // comes from saved data and not from a new fetch.
            m_Server["a.xml"] = null;
            // Reload rereads the stored settings, which shows that LocationX was written and not
            // only held in memory.
            Settings.Default.Reload();
            Assert.Equal(40, Settings.Default.LocationX);

            window = Start();
            Assert.Equal(new Rectangle(40, 50, 700, 500), window.Bounds);
            Assert.Equal(new[] { "one", "three" }, Articles(window, "Alpha"));
            // The first node, "one", was marked read before the restart and still has the read
            // colour.
            Assert.Equal(Color.BlueViolet, Tree(window).Nodes["Alpha"].Nodes[0].ForeColor);
            Assert.Equal(new[] { "one" }, Articles(window, "fav"));
            IFeedManager feeds = Ui.Get<IFeedManager>(window, "m_FeedManager");
            Assert.Equal(new[] { m_Server.Root + "a.xml" }, feeds.LastFeedUrls);
            Assert.Equal(new[] { folder }, feeds.LastExportPaths);
            Stop(window);
            Assert.Contains(m_Server.Root + "two", File.ReadAllLines(m_Path + "removed.dat"));
        }
    }
}
