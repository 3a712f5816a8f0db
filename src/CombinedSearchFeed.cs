using System;
using System.Collections.Generic;

namespace Crayfish
{
    /// <summary>
    /// A feed made from a search: the articles of the feeds at urls that hold the search term,
    /// at most count of them (0 takes all). The feeds are fetched when it is made.
    /// </summary>
    public class CombinedSearchFeed
    {
        private List<FeedItem> m_Items = new List<FeedItem>();

        public CombinedSearchFeed(List<string> urls, string term, string title, int count, string guid, ScriptingEvents events)
        {
            Urls = urls;
            SearchTerm = term;
            Title = title;
            UrlGuid = guid;

            foreach (string url in urls)
            {
                try
                {
                    foreach (FeedItem item in new Feed(url, 0, events).Items)
                    {
                        if ((count <= 0 || m_Items.Count < count) && SearchManager.IsMatch(item, term))
                        {
                            m_Items.Add(item);
                        }
                    }
                }
                catch (Exception exp)
                {
                    // A feed that can't be fetched now adds nothing to the search.
                    Console.WriteLine(exp.Message);
                }
            }
        }

        public List<string> Urls { get; private set; }

        public string SearchTerm { get; private set; }

        public string Title { get; private set; }

        public string UrlGuid { get; private set; }

        public List<FeedItem> Items
        {
            get { return m_Items; }
        }
    }
}
