using System.Collections.Generic;

namespace Crayfish
{
    /// <summary>
    /// A snapshot of a feed's articles taken before it is refreshed.
    /// </summary>
    class FeedItemsCache
    {
        private List<FeedItem> m_Items = new List<FeedItem>();

        public List<FeedItem> Items
        {
            get { return m_Items; }
        }
    }

    /// <summary>
    /// Articles are the same article when their URLs are.
    /// </summary>
    class FeedItemComparer : IEqualityComparer<FeedItem>
    {
        public bool Equals(FeedItem x, FeedItem y)
        {
            return x.Url == y.Url;
        }

        public int GetHashCode(FeedItem item)
        {
            return item.Url == null ? 0 : item.Url.GetHashCode();
        }
    }
}
