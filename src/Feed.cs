/*
 * Fetches an RSS 2.0 or Atom document and parses it into FeedItem objects that point back to this
 * Feed; a feed built from a CombinedSearchFeed instead rebuilds its items by running the search
 * again. RefreshOrCreate assigns the new title, description and item list only after parsing
 * succeeds. StartWebServer republishes the current items as RSS on a localhost port through a
 * background thread until StopWebServer closes the listener. Equality and hashing use the URL
 * alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Crayfish
{
    /// <summary>
    /// A subscribed feed: a plain RSS 2.0 or Atom feed fetched from its URL, or a feed made
    /// from a search over the plain feeds (CombinedSearchFeed). Two feeds are equal when their
    /// URLs are.
    /// </summary>
    public class Feed
    {
        /// <summary>
        /// Atom elements are namespaced, so every Atom lookup joins this namespace to the local
        /// name; RSS 2.0 elements have no namespace.
        /// </summary>
        private static readonly XNamespace m_Atom = "http://www.w3.org/2005/Atom";
        private string m_Url;
        private string m_Title;
        private string m_Description;
        private List<FeedItem> m_Items;
        private CombinedSearchFeed m_CombinedSearchFeed;
        private HttpListener m_WebServer;

        /// <summary>
        /// The other constructors chain here, so every feed starts with notifications on and a
        /// non-null, empty item list.
        /// </summary>
        public Feed(string url, string title, string description)
        {
            m_Url = url;
            m_Title = title;
            m_Description = description;
            m_Items = new List<FeedItem>();
            HasNotification = true;
        }

        /// <summary>
        /// Downloads and parses the feed, keeping at most max articles (0 keeps all). Throws
        /// when the URL can't be fetched or parsed.
        /// </summary>
        public Feed(string url, int max, ScriptingEvents events)
            : this(url, null, null)
        {
            // This runs after the chained constructor, so the parsed URL, title, description and
            // items replace the ones set there; a download or parse failure propagates out of the
            // constructor.
            RefreshOrCreate(null, url, max, events);
        }

        /// <summary>
        /// The search's guid serves as this feed's URL, so equality and lookups by URL work on it.
        /// </summary>
        public Feed(CombinedSearchFeed combined)
            : this(combined.UrlGuid, combined.Title, "Articles holding \"" + combined.SearchTerm + "\"")
        {
            SetCombinedSearchFeed(combined);
        }

        public string Url
        {
            get { return m_Url; }
        }

        public string Title
        {
            get { return m_Title; }
        }

        public string Description
        {
            get { return m_Description; }
        }

        public List<FeedItem> Items
        {
            get { return m_Items; }
        }

        public bool DoNotLoad { get; set; }

        public bool HasNotification { get; set; }

        public CombinedSearchFeed CombinedSearchFeed
        {
            get { return m_CombinedSearchFeed; }
        }

        public bool IsCustomSearchFeed
        {
            get { return m_CombinedSearchFeed != null; }
        }

        public void AddItem(FeedItem item)
        {
            m_Items.Add(item);
        }

        public int GetUnreadArticleCount(Dictionary<string, string> visited)
        {
            // Visited is keyed by article URL: five articles with two of their URLs in it give
            // three.
            return m_Items.Count(item => !visited.ContainsKey(item.Url));
        }

        /// <summary>
        /// A plain feed is fetched again from url. A combined search feed searches again over
        /// urls (its own list when urls is null), keeping at most max articles.
        /// </summary>
        public void RefreshOrCreate(List<string> urls, string url, int max, ScriptingEvents events)
        {
            // A search feed has no document of its own, so url is ignored and the search runs
            // again with max as its article limit.
            if (IsCustomSearchFeed)
            {
                SetCombinedSearchFeed(new CombinedSearchFeed(urls ?? m_CombinedSearchFeed.Urls,
                    m_CombinedSearchFeed.SearchTerm, m_CombinedSearchFeed.Title, max,
                    m_CombinedSearchFeed.UrlGuid, events));
                return;
            }

            byte[] data;
            using (WebClient client = new WebClient())
            {
                data = client.DownloadData(url);
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are skipped, and no external entities or schemas are resolved, while the
            // downloaded bytes are read.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            XElement root;
            using (XmlReader reader = XmlReader.Create(new MemoryStream(data), settings))
            {
                root = XDocument.Load(reader).Root;
            }

            List<FeedItem> items = new List<FeedItem>();
            string title;
            string description;
            // RSS is an unqualified rss root holding a channel, and Atom is a feed root in the
            // Atom namespace; anything else throws before any field of the feed changes.
            if (root.Name == "rss" && root.Element("channel") != null)
            {
                XElement channel = root.Element("channel");
                title = (string)channel.Element("title");
                description = (string)channel.Element("description");
                foreach (XElement item in channel.Elements("item"))
                {
                    // An item's URL is its link, else its guid; a missing title, date or
                    // description becomes an empty string in FeedItem.
                    items.Add(new FeedItem((string)item.Element("link") ?? (string)item.Element("guid"),
                        (string)item.Element("title"), (string)item.Element("pubDate"),
                        (string)item.Element("description"), this));
                }
            }
            else if (root.Name == m_Atom + "feed")
            {
                title = (string)root.Element(m_Atom + "title");
                description = (string)root.Element(m_Atom + "subtitle");
                foreach (XElement entry in root.Elements(m_Atom + "entry"))
                {
                    // The first link with no rel or with rel alternate is the article's page; if
                    // there is none, the entry's id stands in as the URL.
                    XElement link = entry.Elements(m_Atom + "link").FirstOrDefault(
                        l => (string)l.Attribute("rel") == null || (string)l.Attribute("rel") == "alternate");
                    items.Add(new FeedItem(link != null ? (string)link.Attribute("href") : (string)entry.Element(m_Atom + "id"),
                        (string)entry.Element(m_Atom + "title"),
                        (string)entry.Element(m_Atom + "published") ?? (string)entry.Element(m_Atom + "updated"),
                        (string)entry.Element(m_Atom + "summary") ?? (string)entry.Element(m_Atom + "content"), this));
                }
            }
            else
            {
                throw new FormatException("Not an RSS 2.0 or Atom feed: " + url);
            }

            // Articles with no URL are dropped, since unread counts and URL lookups key on it.
            items.RemoveAll(item => String.IsNullOrEmpty(item.Url));
            // The fields are replaced only now, after parsing succeeded, so a failed refresh
            // leaves the previous title and items in place.
            m_Url = url;
            m_Title = String.IsNullOrEmpty(title) ? url : title.Trim();
            m_Description = description ?? "";
            // With max 10 over 25 parsed items, the first 10 in document order are kept; with 0 or
            // less, all 25 are kept.
            m_Items = max > 0 ? items.Take(max).ToList() : items;
        }

        private void SetCombinedSearchFeed(CombinedSearchFeed combined)
        {
            m_CombinedSearchFeed = combined;
            // Items are copied with this feed as their parent, because the search's items point to
            // the temporary feeds it fetched.
            m_Items = combined.Items.Select(item =>
                new FeedItem(item.Url, item.Title, item.Published, item.Summary, this)).ToList();
        }

        #region Hosting

        public bool WebServerRunning
        {
            get { return m_WebServer != null; }
        }

        /// <summary>
        /// Serves the feed's articles as an RSS 2.0 document on a free port of localhost.
        /// Returns the URL, or null when no server could be started.
        /// </summary>
        public string StartWebServer()
        {
            try
            {
                // Port 0 makes the system pick a free port, and the probe is stopped so
                // HttpListener can bind that port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                string url = "http://localhost:" + port + "/";
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add(url);
                listener.Start();
                // This is set only after Start succeeds, so a failure leaves the feed not hosting
                // and returns null.
                m_WebServer = listener;
                Thread thread = new Thread(() => Serve(listener));
                thread.IsBackground = true;
                thread.Start();
                return url;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
                return null;
            }
        }

        public void StopWebServer()
        {
            if (m_WebServer != null)
            {
                // Closing the listener makes the blocked GetContext in Serve throw, which ends the
                // serving thread.
                m_WebServer.Close();
                m_WebServer = null;
            }
        }

        private void Serve(HttpListener listener)
        {
            // Every request, whatever its path, gets the RSS document built at that moment, so
            // refreshed items show on the next request.
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                byte[] data = Encoding.UTF8.GetBytes(ToRss());
                context.Response.ContentType = "application/rss+xml; charset=utf-8";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        private string ToRss()
        {
            XElement channel = new XElement("channel",
                new XElement("title", m_Title),
                new XElement("link", m_Url),
                new XElement("description", m_Description));
            // This iterates over a copy of the item list rather than the list that AddItem appends
            // to.
            foreach (FeedItem item in m_Items.ToList())
            {
                channel.Add(new XElement("item",
                    new XElement("title", item.Title),
                    new XElement("link", item.Url),
                    new XElement("pubDate", item.Published),
                    new XElement("description", item.Summary)));
            }
            return new XDocument(new XElement("rss", new XAttribute("version", "2.0"), channel)).ToString();
        }

        #endregion

        public override bool Equals(object obj)
        {
            Feed other = obj as Feed;
            // This agrees with GetHashCode, so a separately built Feed with the same URL counts as
            // the same feed.
            return other != null && String.Equals(m_Url, other.m_Url);
        }

        public override int GetHashCode()
        {
            return m_Url == null ? 0 : m_Url.GetHashCode();
        }
    }
}
