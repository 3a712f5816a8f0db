/*
 * Tests article search in the main window, feeds made from a search, hosting a feed, and the
 * search classes used directly. The constructor loads the test's FeedServer with two RSS
 * documents, Alpha and Beta, and StartWithFeeds subscribes a fresh window to both through the
 * add-feed dialog. Every expected list below depends on which of those titles contain "river".
 * Dispose releases the server before the base class disposes open forms and deletes the data
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crayfish.Properties;
using Xunit;

namespace Crayfish.Tests
{
    /// <summary>
    /// Search, feeds made from a search, and hosting a feed.
    /// </summary>
    public class SearchTests : WindowTest
    {
        /// <summary>
        /// Each test gets its own server, and tests replace a document by assigning to its name, so
        /// the next fetch sees the new items.
        /// </summary>
        private readonly FeedServer m_Server = new FeedServer();

        public SearchTests()
        {
            // "river" is in two Alpha titles and, capitalised, in one Beta title, so a
            // case-insensitive search for "river" finds river one, river three and River four.
            m_Server["a.xml"] = m_Server.Rss("Alpha", "river one", "hill two", "river three");
            m_Server["b.xml"] = m_Server.Rss("Beta", "River four", "sea five");
        }

        public override void Dispose()
        {
            m_Server.Dispose();
            base.Dispose();
        }

        private MainWindow StartWithFeeds()
        {
            MainWindow window = Start();
            // AddFeed arms a timer that fills in the AddFeedDialog before the menu click opens it,
            // so each call adds one feed.
            AddFeed(window, m_Server.Root + "a.xml");
            AddFeed(window, m_Server.Root + "b.xml");
            return window;
        }

        private static string[] Shown(MainWindow window)
        {
            // Flattens the tree into each feed's name followed by its children's text indented by
            // two spaces, e.g. "Alpha", "  river one", so a whole tree compares as one array.
            return Tree(window).Nodes.Cast<TreeNode>()
                .SelectMany(feed => new[] { feed.Name }.Concat(feed.Nodes.Cast<TreeNode>().Select(node => "  " + node.Text)))
                .ToArray();
        }

        private static void Search(MainWindow window, string text)
        {
            // The click handler runs before the text is set, as when a user clicks into the box
            // and then types.
            Ui.Call(window, "textBoxSearch_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Ui.Get<TextBox>(window, "textBoxSearch").Text = text;
        }

        [Fact]
        public void SearchShowsMatchesAndClearingBringsTheTreeBackWithReadArticlesStillHidden()
        {
            MainWindow window = StartWithFeeds();
            Tree(window).Nodes["Alpha"].Expand();
            // Nodes[2] is "river three"; once it is read and read articles are hidden, it is
            // missing from both before and the search results.
            Tree(window).SelectedNode = Tree(window).Nodes["Alpha"].Nodes[2];
            Ui.Click(window, "menuItemMarkAsRead");
            Ui.Click(window, "menuItemHideRead");
            string[] before = Shown(window);

            Search(window, "river");
            Assert.Equal(new[] { "Alpha", "  river one", "Beta", "  River four" }, Shown(window));
            Assert.True(Ui.Get<ToolBarButton>(window, "toolBarButtonCreateFromSearch").Enabled);
            // Escape ends the search, restores the tree as it was, with "river three" still
            // hidden, and puts the placeholder text back.
            Key(window, Keys.Escape);
            Assert.Equal(before, Shown(window));
            Assert.Equal("Type to search", Ui.Get<TextBox>(window, "textBoxSearch").Text);

            Search(window, "sea");
            Assert.Equal(new[] { "Beta", "  sea five" }, Shown(window));
            // The clear button is the only Button inside the search box, and clicking it must
            // restore the tree the same way Escape does.
            Ui.Get<TextBox>(window, "textBoxSearch").Controls.OfType<Button>().Single().PerformClick();
            Assert.Equal(before, Shown(window));
            Stop(window);
        }

        [Fact]
        public void AFeedMadeFromASearchIsRefreshedSavedAndLoadedBackWithItsCount()
        {
            MainWindow window = StartWithFeeds();
            Search(window, "river");
            // The dialog handler is armed before the toolbar press that opens the dialog modally,
            // and names the new feed "Rivers".
            Ui.WhenShown<CreateCustomFeedDialog>(dialog =>
            {
                Ui.Find<TextBox>(dialog).Text = "Rivers";
                dialog.AcceptButton.PerformClick();
            });
            Press(window, "toolBarButtonCreateFromSearch");
            // This window never hid read articles, so "river three" is among the matches; Alpha's
            // matches come before Beta's.
            Assert.Equal(new[] { "river one", "river three", "River four" },
                Tree(window).Nodes["Rivers"].Nodes.Cast<TreeNode>().Select(node => node.Text));

            // Prepending "river six" gives four matches, so the refresh is awaited by pumping
            // until the Rivers node has four children.
            m_Server["a.xml"] = m_Server.Rss("Alpha", "river six", "river one", "hill two", "river three");
            Ui.Click(window, "menuItemRefreshAllFeeds");
            Ui.PumpUntil(() => Tree(window).Nodes["Rivers"].Nodes.Count == 4);

            Tree(window).SelectedNode = Tree(window).Nodes["Rivers"];
            Ui.WhenShown<FetchArticlesCountDialog>(dialog =>
            {
                // Setting the fetch count to 2 trims Rivers to its first two articles at once.
                Ui.Find<NumericUpDown>(dialog).Value = 2;
                dialog.AcceptButton.PerformClick();
            });
            Ui.ContextClick(window, "ContextMenuItems", "&Fetch...");
            Assert.Equal(2, Tree(window).Nodes["Rivers"].Nodes.Count);
            Stop(window);
            // The saved line begins with the feed name and the search text, each followed by
            // "||||".
            Assert.StartsWith("Rivers||||river||||", File.ReadAllText(m_Path + "customfeeds.dat"));

            window = Start();
            // After a restart the count of 2 still holds, keeping "river six" and "river one",
            // which now lead the list.
            Assert.Equal(new[] { "river six", "river one" },
                Tree(window).Nodes["Rivers"].Nodes.Cast<TreeNode>().Select(node => node.Text));
            Stop(window);
        }

        [Fact]
        public void AHostedFeedIsServedAsRssUntilHostingStops()
        {
            MainWindow window = StartWithFeeds();
            Tree(window).SelectedNode = Tree(window).Nodes["Beta"];
            Ui.Click(window, "menuItemHostOnWebServer");
            // The menu item copies the hosting URL to the clipboard, and fetching that URL must
            // parse as RSS with Beta's title and items.
            string url = Clipboard.GetText();
            Assert.Equal("Hosting url copied to clipboard", Status(window, "statusBarPanelRight"));
            Feed hosted = new Feed(url, 0, new ScriptingEvents());
            Assert.Equal("Beta", hosted.Title);
            Assert.Equal(new[] { m_Server.Root + "River four", m_Server.Root + "sea five" }, hosted.Items.Select(item => item.Url));

            Ui.ContextClick(window, "ContextMenuItems", "&Stop Hosting This Feed");
            // Once hosting stops, any fetch of the same URL must fail.
            Assert.ThrowsAny<Exception>(() => new Feed(url, 0, new ScriptingEvents()));
            Ui.PumpUntil(() => Status(window, "statusBarPanelRight") == "");
            Stop(window);
        }

        [Fact]
        public void SearchMatchesTitleOrSummaryInAnyCaseAndLeavesRemovedArticlesOut()
        {
            Feed feed = new Feed("http://x/feed", "X", "");
            feed.AddItem(new FeedItem("http://x/1", "Big RIVER", "", "", feed));
            feed.AddItem(new FeedItem("http://x/2", "Hill", "", "a river runs", feed));
            feed.AddItem(new FeedItem("http://x/3", "Sea", "", "salt", feed));
            feed.AddItem(new FeedItem("http://x/4", "River gone", "", "", feed));
            Feed other = new Feed("http://y/feed", "Y", "");
            other.AddItem(new FeedItem("http://y/1", "Desert", "", "sand", other));
            FeedManager manager = new FeedManager(m_Path, m_Registry, new ScriptingEvents());
            manager.RemovedItems.Add("http://x/4");

            // "Big RIVER" matches by title in another case, "Hill" by its summary, and feed Y has
            // no match, so only feed X gets a node, with children named by article URL.
            List<TreeNode> result = new SearchManager().PerformSearch("river", new List<Feed> { feed, other }, SystemFonts.DefaultFont, manager);
            Assert.Equal("X", result.Single().Name);
            Assert.Equal(new[] { "http://x/1", "http://x/2" }, result[0].Nodes.Cast<TreeNode>().Select(node => node.Name));
        }

        [Fact]
        public void ACombinedSearchFeedKeepsMatchesUpToItsCountAndSkipsFeedsThatFail()
        {
            // missing.xml is not served, so that feed fails and is skipped while the other two are
            // still searched.
            List<string> urls = new List<string> { m_Server.Root + "a.xml", m_Server.Root + "missing.xml", m_Server.Root + "b.xml" };
            // A count of 0 keeps every match; a count of 2 keeps only the first two, in feed
            // order.
            CombinedSearchFeed all = new CombinedSearchFeed(urls, "river", "Rivers", 0, "g", new ScriptingEvents());
            Assert.Equal(new[] { "river one", "river three", "River four" }, all.Items.Select(item => item.Title));
            CombinedSearchFeed two = new CombinedSearchFeed(urls, "river", "Rivers", 2, "g", new ScriptingEvents());
            Assert.Equal(new[] { "river one", "river three" }, two.Items.Select(item => item.Title));
        }
    }
}
