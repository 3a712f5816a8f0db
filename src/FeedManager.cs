/*
 * Keeps the in-memory feed list and several per-user side lists (visited items, removed items, URL
 * history, starred items and export paths), and stores them as flat files under a base path. The
 * constructor reads the history, starred and export files. The static Load then rebuilds feeds
 * from feeds.xml and starts a background thread that reads customfeeds.dat, adds the custom search
 * feeds and reports progress to the main window client. RefreshAll refreshes ordinary feeds before
 * custom search feeds and reports the items that were absent before the refresh as new.
 * PreserveState writes feeds.xml, customfeeds.dat and removed.dat, and the Save methods write the
 * other files; multi-field lines separate their fields with "||||".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Crayfish
{
    class FeedManager : IFeedManager
    {
        /// <summary>
        /// Holds ordinary and custom search feeds together; IsCustomSearchFeed tells them apart
        /// during refresh and saving.
        /// </summary>
        private List<Feed> m_Feeds;
        /// <summary>
        /// Filled from removed.dat by ReloadRemovedItems, one string per line, and written back by
        /// PreserveState.
        /// </summary>
        private List<String> m_RemovedItems;
        /// <summary>
        /// Keys are item URLs and values are titles. PreserveFeeds writes Seen true for an item
        /// whose URL is a key, and Load adds a key for each item saved as Seen true.
        /// </summary>
        private Dictionary<string, string> m_VisitedItems;
        /// <summary>
        /// Read from urls.dat only when RememberAddedFeedUrls is set, and SaveUrlHistory writes it
        /// back under the same setting.
        /// </summary>
        private List<string> m_LastFeedUrls;
        private List<FavoriteItem> m_StarredItems;
        /// <summary>
        /// Read from exports.dat and written back by SaveExportPaths, both only when
        /// RememberLastExportPath is set.
        /// </summary>
        private List<string> m_LastExportPaths;
        private string m_Path;
        private ScriptingEvents m_Events;
        /// <summary>
        /// Rebuilt at the start of each RefreshAll so that custom search feeds are refreshed only
        /// after every ordinary feed.
        /// </summary>
        private List<Feed> m_CustomSearchFeedStack;

        internal FeedManager(string apphomepath, RegistryManager registry, ScriptingEvents events)
        {
            m_Feeds = new List<Feed>();
            m_VisitedItems = new Dictionary<string, string>();
            m_RemovedItems = new List<string>();
            m_LastFeedUrls = new List<string>();
            m_StarredItems = new List<FavoriteItem>();
            m_LastExportPaths = new List<string>();
            m_Events = events;

            m_Path = apphomepath;

            try
            {
                // Load url history list
                string url_history_file_path = apphomepath + "urls.dat";
                if (Properties.Settings.Default.RememberAddedFeedUrls &&
                    File.Exists(url_history_file_path))
                {
                    StreamReader file = new StreamReader(url_history_file_path, Encoding.Default);
                    string line;

                    while ((line = file.ReadLine()) != null)
                    {
                        m_LastFeedUrls.Add(line);
                    }
                    file.Close();
                }

                // Load starred items
                string favorites_file_path = apphomepath + "fav.dat";
                if (File.Exists(favorites_file_path))
                {
                    using (StreamReader file = new StreamReader(favorites_file_path, Encoding.Default))
                    {
                        string line;

                        while ((line = file.ReadLine()) != null)
                        {
                            // Lines come from SaveFavoriteHistory as url, title and summary joined
                            // by "||||". A line with fewer than three fields throws
                            // IndexOutOfRangeException, which the catch below reports.
                            string[] entries = { "||||" };
                            string[] item = line.Split(entries, StringSplitOptions.None);
                            m_StarredItems.Add(new FavoriteItem(item[0], item[1], item[2]));
                        }
                    }
                }

                // Load last used export paths
                string export_file_path = apphomepath + "exports.dat";
                if (Properties.Settings.Default.RememberLastExportPath &&
                    File.Exists(export_file_path))
                {
                    StreamReader file = new StreamReader(export_file_path, Encoding.Default);
                    string line;

                    while ((line = file.ReadLine()) != null)
                    {
                        m_LastExportPaths.Add(line);
                    }
                    file.Close();
                }
            }
            catch (Exception exp)
            {
                new MyMessageBoxError(exp.Message, exp.StackTrace).ShowDialog();
            }
        }
        
        #region IFeedManager Members

        /// <summary>
        /// Returns the live list itself, so callers' additions are what SaveUrlHistory later
        /// writes.
        /// </summary>
        public List<string> LastFeedUrls
        {
            get
            {
                return m_LastFeedUrls;
            }
        }

        public Dictionary<string, string> VisitedItems
        {
            get
            {
                return m_VisitedItems;
            }
            set
            {
                m_VisitedItems = value;
            }
        }

        /// <summary>
        /// A feed already present, as judged by List.Contains and Feed's equality, is ignored.
        /// </summary>
        public void Add(Feed feed)
        {
            if (!m_Feeds.Contains(feed))
            {
                m_Feeds.Add(feed);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the feed is not in the list.
        /// </summary>
        public bool Remove(Feed feed)
        {
            if (m_Feeds.Contains(feed))
            {
                m_Feeds.Remove(feed);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Copies the current item references into a separate list, so the snapshot's membership is
        /// fixed before RefreshOrCreate runs.
        /// </summary>
        private FeedItemsCache CreateTemporaryCache(Feed feed)
        {
            FeedItemsCache cache = new FeedItemsCache();
            foreach (FeedItem item in feed.Items)
            {
                cache.Items.Add(item);
            }
            return cache;
        }

        /// <summary>
        /// Snapshots the feed's items, refreshes the feed, then reports the refreshed feed's items
        /// that the snapshot does not hold, compared with FeedItemComparer: the new articles.
        /// </summary>
        private void HandleCacheForNewArticlesAndRefresh(List<string> urls, Feed feed, int max,
                                                         List<NonCachedItem> list)
        {
            FeedItemsCache cache = CreateTemporaryCache(feed);
            // The refresh must follow the snapshot. Otherwise Except would compare the refreshed
            // items with themselves and report nothing.
            feed.RefreshOrCreate(urls, feed.Url, max, m_Events);

            // Except yields the distinct refreshed items that match no snapshot item. For example,
            // snapshot {A, B} and refreshed {B, C, D} give {C, D}.
            List<FeedItem> items =
                feed.Items.Except(
                    cache.Items, new FeedItemComparer()
                    ).ToList();

            foreach (FeedItem newarticle in items)
            {
                // Counts how many of the reported items share this item's parent feed title.
                int feedArticleCount = 0;
                // If the new items hold two from "News" and one from "Sport", each "News" entry
                // gets count 2. Whether a second entry with the same title is skipped depends on
                // NonCachedItem's equality, which Contains uses.
                NonCachedItem nitem = new NonCachedItem(newarticle.ParentFeed.Title,
                                                        newarticle.ParentFeed.HasNotification);
                foreach (FeedItem article in items)
                {
                    if (nitem.FeedTitle.Equals(article.ParentFeed.Title))
                    {
                        feedArticleCount++;
                    }
                }
                // Raised once for every new article, before the Contains check, so listeners see
                // each article even when the list keeps one entry per feed.
                m_Events.RaiseOnNewArticle(newarticle);
                nitem.SetArticleCount(feedArticleCount);
                if (!list.Contains(nitem))
                {
                    list.Add(nitem);
                }
            }
        }

        /// <summary>
        /// On any exception, writes the message to the console and returns null, discarding the
        /// partial list, so callers must handle null.
        /// </summary>
        public List<NonCachedItem> RefreshAll()
        {
            try
            {
                m_CustomSearchFeedStack = new List<Feed>();
                // urls accumulates across the loop. The third ordinary feed's refresh receives the
                // first three URLs, and every custom search feed receives all ordinary URLs.
                List<string> urls = new List<string>();
                int max = Properties.Settings.Default.ArticlesToFetch;
                List<NonCachedItem> list = new List<NonCachedItem>();

                foreach (Feed feed in m_Feeds)
                {
                    if (!feed.IsCustomSearchFeed)
                    {
                        urls.Add(feed.Url);
                        HandleCacheForNewArticlesAndRefresh(urls, feed, max, list);
                    }
                    else
                    {
                        m_CustomSearchFeedStack.Add(feed);
                    }
                }

                foreach (Feed feed in m_CustomSearchFeedStack)
                {
                    HandleCacheForNewArticlesAndRefresh(urls, feed, max, list);
                }

                return list;
            }
            catch (Exception exp)
            {
                Console.Write(exp.Message);
                return null;
            }
        }

        /// <summary>
        /// Flattens the items of every feed in list order, custom search feeds included, without
        /// removing duplicates across feeds.
        /// </summary>
        public List<FeedItem> GetAllArticles()
        {
            List<FeedItem> articles = new List<FeedItem>();
            foreach (Feed feed in m_Feeds)
            {
                foreach (FeedItem item in feed.Items)
                {
                    articles.Add(item);
                }
            }
            return articles;
        }

        public List<Feed> Feeds
        {
            get { return m_Feeds; }
        }

        /// <summary>
        /// Counts only feeds whose DoNotLoad is false, so it can be smaller than Feeds.Count.
        /// </summary>
        public int FeedCount
        {
            get
            {
                int ct = 0;
                foreach (Feed feed in m_Feeds)
                {
                    if (!feed.DoNotLoad)
                    {
                        ct++;
                    }
                }
                return ct;
            }
        }

        public List<string> RemovedItems
        {
            get { return m_RemovedItems; }
        }

        /// <summary>
        /// Returns the first feed whose title equals the argument by string.Equals, skips feeds
        /// with a null title, and returns null when none match.
        /// </summary>
        public Feed GetFeedByTitle(string title)
        {
            return m_Feeds.Find((Feed feed) =>
            {
                return feed.Title != null ? feed.Title.Equals(title) : false;
            });
        }

        /// <summary>
        /// Returns the first feed whose Url equals the argument, or null. Every feed's Url must be
        /// non-null for the lambda to work.
        /// </summary>
        public Feed GetFeedByUrl(string url)
        {
            return m_Feeds.Find((Feed feed) =>
            {
                return feed.Url.Equals(url);
            });
        }

        /// <summary>
        /// Searches feeds, then items, in list order and returns the first item with the given URL,
        /// or null.
        /// </summary>
        public FeedItem GetFeedItemByUrl(string url)
        {
            foreach (Feed feed in m_Feeds)
            {
                foreach (FeedItem item in feed.Items)
                {
                    if (item.Url.Equals(url))
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        #endregion

        #region IFeedRepoWriter Members

        /// <summary>
        /// Returns the first starred item with the given URL, or null.
        /// </summary>
        public FavoriteItem GetFavoriteByUrl(string url)
        {
            foreach (FavoriteItem item in m_StarredItems)
            {
                if (item.Url.Equals(url))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes Feeds/Feed elements with Url, Title, Description, flags and an Items list of Url,
        /// Title, Published, Summary and Seen, which Load reads back. Custom search feeds are
        /// skipped here and saved by PreserveCustomFeeds. Exceptions are rethrown, so a normal
        /// return always yields true.
        /// </summary>
        public bool PreserveFeeds(string path)
        {
            try
            {
                using (XmlWriter writer = XmlWriter.Create(path + "feeds.xml"))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Feeds");

                    foreach (Feed feed in m_Feeds)
                    {
                        if (!feed.IsCustomSearchFeed)
                        {
                            writer.WriteStartElement("Feed");
                            writer.WriteElementString("Url", feed.Url);
                            writer.WriteElementString("Title", feed.Title);
                            writer.WriteElementString("Description", feed.Description);
                            writer.WriteElementString("DoNotLoad", feed.DoNotLoad.ToString());
                            // This is always "False", because only non-custom feeds reach this
                            // line; Load does not read it.
                            writer.WriteElementString("IsCustomFeed", feed.IsCustomSearchFeed.ToString());
                            writer.WriteElementString("HasNotification", feed.HasNotification.ToString());

                            writer.WriteStartElement("Items");
                            foreach (FeedItem item in feed.Items)
                            {
                                writer.WriteStartElement("Item");
                                writer.WriteElementString("Url", item.Url);
                                writer.WriteElementString("Title", item.Title);
                                writer.WriteElementString("Published", item.Published);
                                writer.WriteElementString("Summary", item.Summary);
                                // Seen is derived solely from VisitedItems membership of the
                                // item's URL.
                                if (!m_VisitedItems.ContainsKey(item.Url))
                                {
                                    writer.WriteElementString("Seen", "false");
                                }
                                else
                                {
                                    writer.WriteElementString("Seen", "true");
                                }
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();

                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }

                // Runs after the XML writer is disposed, so feeds.xml is complete before
                // customfeeds.dat is written.
                PreserveCustomFeeds(path);

                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Writes one line per custom feed: title, term, guid and HasNotification joined by "||||",
        /// then each URL followed by ";". For example, "u1;u2;" gets a trailing ";" that
        /// GetCustomSearchFeeds drops as an empty piece.
        /// </summary>
        private void PreserveCustomFeeds(string path)
        {
            try
            {
                StreamWriter file = new StreamWriter(path + "customfeeds.dat", false, Encoding.Default);

                foreach (Feed feed in m_Feeds)
                {
                    if (feed.IsCustomSearchFeed)
                    {
                        file.Write(feed.CombinedSearchFeed.Title + "||||" + feed.CombinedSearchFeed.SearchTerm
                            + "||||" + feed.CombinedSearchFeed.UrlGuid + "||||" + feed.HasNotification.ToString() + "||||" );
                        foreach (string url in feed.CombinedSearchFeed.Urls)
                        {
                            file.Write(url + ";");
                        }
                        file.WriteLine();
                    }
                }

                file.Close();

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Saves feeds.xml and customfeeds.dat first, then overwrites removed.dat with one removed
        /// item per line. Exceptions propagate to the caller.
        /// </summary>
        public bool PreserveState(string path)
        {
            try
            {
                string preserve_file = path + "removed.dat";

                PreserveFeeds(path);

                StreamWriter file = new StreamWriter(preserve_file, false, Encoding.Default);
                foreach (String item in m_RemovedItems)
                {
                    file.WriteLine(item);
                }
                file.Close();

                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Constructs the manager, which reads the history files, and then synchronously rebuilds
        /// the ordinary feeds from feeds.xml. It returns before the custom search feeds exist,
        /// because they are added later from another thread.
        /// </summary>
        static public FeedManager Load(IMainWindowClient client, string path, RegistryManager registry, ScriptingEvents events)
        {
            FeedManager manager = new FeedManager(path, registry, events);
            string filename = path + "feeds.xml";
            
            if (File.Exists(filename))
            {
                XDocument xDocument;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // A feeds.xml containing a DOCTYPE makes XDocument.Load throw. Nothing here
                // catches it, so Load itself throws.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(filename, readerSettings))
                {
                    xDocument = XDocument.Load(reader);
                }
                IEnumerable<XElement> elements = xDocument.Root.Elements();
                foreach (XElement feed in elements)
                {
                    // Defaults for missing elements: a feed without DoNotLoad is loaded, and one
                    // without HasNotification keeps notifications on.
                    bool donotload = false;
                    bool hasNotification = true;

                    XElement xdonotload = feed.Element("DoNotLoad");
                    XElement xhasNotification = feed.Element("HasNotification");

                    if (xdonotload != null)
                    {
                        donotload = Convert.ToBoolean(xdonotload.Value);
                    }

                    if (xhasNotification != null)
                    {
                        hasNotification = Convert.ToBoolean(xhasNotification.Value);
                    }

                    // Feeds saved with DoNotLoad true are not added, so the next PreserveFeeds
                    // does not write them.
                    if (!donotload)
                    {
                        Feed f = new Feed(feed.Element("Url").Value,
                                                              feed.Element("Title").Value,
                                                              feed.Element("Description").Value);
                        // Every grandchild of the feed element is treated as an item. In files
                        // written by PreserveFeeds, only Items has element children, so only its
                        // Item elements are read.
                        foreach (XElement items in feed.Elements())
                        {
                            foreach (XElement item in items.Elements())
                            {
                                FeedItem fi = new FeedItem(item.Element("Url").Value,
                                                                   item.Element("Title").Value,
                                                                   item.Element("Published").Value,
                                                                   item.Element("Summary").Value,
                                                                   f);
                                // A URL seen in several items keeps the title of the first one,
                                // because ContainsKey blocks later Adds.
                                if (item.Element("Seen").Value.Equals("true") &&
                                    !manager.VisitedItems.ContainsKey(item.Element("Url").Value))
                                {
                                    manager.VisitedItems.Add(item.Element("Url").Value, item.Element("Title").Value);
                                }
                                f.AddItem(fi);
                            }                            
                        }
                        f.HasNotification = hasNotification;
                        manager.Add(f);
                    }
                }
            }

            // Started after the synchronous load, so the caller receives the manager while custom
            // feeds are still loading.
            Thread customfeedsThread = new Thread(() => GetCustomSearchFeedsThread(client, manager, path, events));
            customfeedsThread.Start();
            

            return manager;
        }

        /// <summary>
        /// Runs on the background thread. It sets the sync flag and a status text, adds each custom
        /// feed, refreshes the display, then resets the status to a single space and clears the
        /// flag last.
        /// </summary>
        static private void GetCustomSearchFeedsThread(IMainWindowClient client, FeedManager manager, string path, ScriptingEvents events)
        {
            client.SetSyncIsOnGoingFlag(true);
            client.SetRightStatusTextThreadSafe("Loading custom feeds...");
            List<Feed> feeds = GetCustomSearchFeeds(path, events);

            foreach (Feed feed in feeds)
            {
                manager.Add(feed);
            }

            client.RefreshFeedDisplayThreadSafe();
            client.SetRightStatusTextThreadSafe(" ");
            client.SetSyncIsOnGoingFlag(false);
        }

        /// <summary>
        /// Reads override.dat from Variables.BasePath rather than the Load path, in "guid||||count"
        /// lines. Returns the count of the last matching line, or 0 when the file is missing or
        /// nothing matches. A non-numeric count throws, and the caller's catch handles it.
        /// </summary>
        static private int GetCustomSearchFeedFetchCount(string guid)
        {
            int count = 0;

            if (File.Exists(Variables.BasePath + "override.dat"))
            {
                using (StreamReader file = new StreamReader(Variables.BasePath + "override.dat"))
                {
                    string line;

                    while ((line = file.ReadLine()) != null)
                    {
                        string[] entries = { "||||" };
                        string[] splitted = line.Split(entries, StringSplitOptions.None);
                        if (splitted[0].Equals(guid))
                        {
                            count = int.Parse(splitted[1]);
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Any exception, such as a line with fewer than five fields, stops reading. The method
        /// prints the message and returns the feeds parsed so far.
        /// </summary>
        static private List<Feed> GetCustomSearchFeeds(string path, ScriptingEvents events)
        {
            List<Feed> feeds = new List<Feed>();

            try
            {
                string custom_search_feeds_filepath = path + "customfeeds.dat";
                if (File.Exists(custom_search_feeds_filepath))
                {
                    using (StreamReader file = new StreamReader(custom_search_feeds_filepath, Encoding.Default))
                    {
                        string line;

                        string[] entries = { "||||" };
                        while ((line = file.ReadLine()) != null)
                        {
                            string[] fields = line.Split(entries, StringSplitOptions.None);
                        
                            string title = fields[0];
                            string term = fields[1];
                            string guid = fields[2];
                            // Convert.ToBoolean accepts the "True" or "False" written by
                            // bool.ToString, regardless of case.
                            bool hasNotification = Convert.ToBoolean(fields[3]);

                            // For example, "u1;u2;" splits into "u1", "u2" and "", and the loop
                            // below drops the empty piece.
                            string[] urls = fields[4].Split(';');

                            List<string> feedUrls = new List<string>();
                            foreach (string url in urls)
                            {
                                if (!url.Equals(""))
                                {
                                    feedUrls.Add(url);
                                }
                            }

                            int searchcount = GetCustomSearchFeedFetchCount(guid);

                            Feed cfeed = new Feed(new CombinedSearchFeed(feedUrls, term, title, searchcount, guid, events));
                            cfeed.HasNotification = hasNotification;
                            feeds.Add(cfeed);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }

            return feeds;
        }
        #endregion
        /// <summary>
        /// Appends to the current list without clearing it, so a second call duplicates every
        /// entry.
        /// </summary>
        public void ReloadRemovedItems(string path)
        {
            string removed_file_path = path + "removed.dat";
            if (File.Exists(removed_file_path))
            {
                StreamReader file = new StreamReader(removed_file_path, Encoding.Default);
                string line;

                while ((line = file.ReadLine()) != null)
                {
                    m_RemovedItems.Add(line);
                }
                file.Close();
            }
        }


        /// <summary>
        /// When RememberAddedFeedUrls is off, nothing is written and any existing urls.dat is left
        /// as it was. Otherwise the file is overwritten and errors are shown in a dialog.
        /// </summary>
        public void SaveUrlHistory(string path)
        {
            string url_history_file_path = path + "urls.dat";
            if (Properties.Settings.Default.RememberAddedFeedUrls)
            {
                try
                {
                    StreamWriter file = new StreamWriter(url_history_file_path, false, Encoding.Default);

                    foreach (string item in m_LastFeedUrls)
                    {
                        file.WriteLine(item);
                    }
                    file.Close();
                }
                catch (Exception exp)
                {
                    new MyMessageBoxError(exp.Message, exp.StackTrace).ShowDialog();
                }
            }
        }


        /// <summary>
        /// Always writes, regardless of settings. The regex turns each CRLF, lone CR or LF into one
        /// space, so "a\r\nb" becomes "a b" and each favorite stays on the single line the
        /// constructor reads.
        /// </summary>
        public void SaveFavoriteHistory(string path)
        {
            try
            {
                StreamWriter file = new StreamWriter(path + "fav.dat", false, Encoding.Default);

                foreach (FavoriteItem item in m_StarredItems)
                {
                    file.WriteLine(item.Url + "||||" + item.Title + "||||" +
                        Regex.Replace(item.Summary, @"\r\n?|\n"," "));
                }
                file.Close();
            }
            catch (Exception exp)
            {
                new MyMessageBoxError(exp.Message, exp.StackTrace).ShowDialog();
            }
        }

        public List<FavoriteItem> StarredItems
        {
            get
            {
                return m_StarredItems;
            }
        }

        public List<string> LastExportPaths
        {
            get
            {
                return m_LastExportPaths;
            }
        }


        /// <summary>
        /// Behaves like SaveUrlHistory but is governed by RememberLastExportPath and writes
        /// exports.dat.
        /// </summary>
        public void SaveExportPaths(string path)
        {
            string export_file_path = path + "exports.dat";
            if (Properties.Settings.Default.RememberLastExportPath )
            {
                try
                {
                    StreamWriter file = new StreamWriter(export_file_path, false, Encoding.Default);

                    foreach (string item in m_LastExportPaths)
                    {
                        file.WriteLine(item);
                    }
                    file.Close();
                }
                catch (Exception exp)
                {
                    new MyMessageBoxError(exp.Message, exp.StackTrace).ShowDialog();
                }
            }
        }
    }
}
