/*
 * Tests Feed and FeedManager without the window: parsing RSS and Atom served by a FeedServer, the
 * article limit, the new-article counts and OnNewArticle events from RefreshAll, and the format of
 * fav.dat. All feeds and managers in the class share one ScriptingEvents instance, so a handler
 * added in a test hears what they raise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Crayfish.Tests
{
    /// <summary>
    /// The rules the feed jobs rest on: parsing, the article limit, new articles and fav.dat.
    /// </summary>
    public class FeedRulesTests : WindowTest
    {
        private readonly FeedServer m_Server = new FeedServer();
        private readonly ScriptingEvents m_Events = new ScriptingEvents();

        public override void Dispose()
        {
            m_Server.Dispose();
            base.Dispose();
        }

        [Fact]
        public void ParsesRssAndAtomKeepingAtMostMaxArticles()
        {
            m_Server["rss"] = m_Server.Rss("Alpha", "one", "two", "three");
            // The second argument caps the items: with 2, the first two of three are kept, in
            // document order.
            Feed rss = new Feed(m_Server.Root + "rss", 2, m_Events);
            Assert.Equal("Alpha", rss.Title);
            Assert.Equal("About Alpha", rss.Description);
            Assert.Equal(new[] { "one", "two" }, rss.Items.Select(item => item.Title));
            FeedItem first = rss.Items[0];
            // Url, Summary and Published come from the RSS link, description and pubDate of the
            // item.
            Assert.Equal(new[] { m_Server.Root + "one", "About one", "Sun, 13 Dec 2026 10:00:00 GMT" },
                new[] { first.Url, first.Summary, first.Published });
            Assert.Same(rss, first.ParentFeed);

            m_Server["atom"] = "<feed xmlns=\"http://www.w3.org/2005/Atom\"><title>Beta</title><subtitle>About Beta</subtitle>" +
                "<entry><title>a</title><link rel=\"self\" href=\"http://x/self\"/><link rel=\"alternate\" href=\"http://x/a\"/>" +
                "<updated>2026-12-13T10:00:00Z</updated><summary>Sum a</summary></entry>" +
                "<entry><title>b</title><link href=\"http://x/b\"/><content>Body b</content></entry></feed>";
            // With 0, both Atom entries are kept.
            Feed atom = new Feed(m_Server.Root + "atom", 0, m_Events);
            Assert.Equal("Beta", atom.Title);
            // The rel="alternate" link is taken over rel="self", and a link with no rel is used as
            // it is. The summary falls back to the content element when there is no summary.
            Assert.Equal(new[] { "http://x/a", "http://x/b" }, atom.Items.Select(item => item.Url));
            Assert.Equal(new[] { "Sum a", "Body b" }, atom.Items.Select(item => item.Summary));

            m_Server["page"] = "<html><body>Not a feed</body></html>";
            // A page that is neither RSS nor Atom throws FormatException.
            Assert.Throws<FormatException>(() => new Feed(m_Server.Root + "page", 0, m_Events));
        }

        [Fact]
        public void RefreshReportsEachFeedsNewArticlesOnce()
        {
            m_Server["a"] = m_Server.Rss("Alpha", "one");
            m_Server["b"] = m_Server.Rss("Beta", "x");
            FeedManager manager = new FeedManager(m_Path, m_Registry, m_Events);
            manager.Add(new Feed(m_Server.Root + "a", 0, m_Events));
            manager.Add(new Feed(m_Server.Root + "b", 0, m_Events));
            List<string> raised = new List<string>();
            // The handler is added after both feeds are in, so it records only what the refresh
            // raises.
            m_Events.OnNewArticle += item => raised.Add(item.Title);

            m_Server["a"] = m_Server.Rss("Alpha", "three", "two", "one");
            // Alpha gained "three" and "two" and Beta is unchanged. That gives a single
            // NonCachedItem with count 2 and events in document order.
            List<NonCachedItem> news = manager.RefreshAll();
            Assert.Equal("Alpha", news.Single().FeedTitle);
            Assert.Equal(2, news.Single().ArticleCount);
            Assert.Equal(new[] { "three", "two" }, raised);
            // A second refresh of the same documents finds nothing new and returns an empty list.
            Assert.Empty(manager.RefreshAll());
        }

        [Fact]
        public void EachFavoriteIsOneLineOfFavDat()
        {
            FeedManager manager = new FeedManager(m_Path, m_Registry, m_Events);
            // Line breaks in the summary, both \r\n and \n, become single spaces, so each
            // favourite stays on one line.
            manager.StarredItems.Add(new FavoriteItem("http://x/1", "One", "Line one\r\nline two\nline three"));
            manager.StarredItems.Add(new FavoriteItem("http://x/2", "Two", "Short"));
            manager.SaveFavoriteHistory(m_Path);
            Assert.Equal(new[] { "http://x/1||||One||||Line one line two line three", "http://x/2||||Two||||Short" },
                File.ReadAllLines(m_Path + "fav.dat"));
            // A new manager on the same path reads fav.dat back in the saved order.
            Assert.Equal(new[] { "One", "Two" },
                new FeedManager(m_Path, m_Registry, m_Events).StarredItems.Select(item => item.Title));
        }
    }
}
