/*
 * Declares what callers need from the feed store: the subscribed feeds with lookups by title and
 * URL, the visited, removed and starred article lists, and the remembered feed URLs and export
 * folders. It also covers a refresh of every feed that returns the new-article counts, and methods
 * that save or reload each list under a folder path.
 */
using System.Collections.Generic;

namespace Crayfish
{
    /// <summary>
    /// The subscribed feeds and the per-user lists kept beside them (FeedManager).
    /// </summary>
    public interface IFeedManager
    {
        List<string> LastFeedUrls { get; }
        Dictionary<string, string> VisitedItems { get; set; }
        List<Feed> Feeds { get; }
        int FeedCount { get; }
        List<string> RemovedItems { get; }
        List<FavoriteItem> StarredItems { get; }
        List<string> LastExportPaths { get; }
        void Add(Feed feed);
        bool Remove(Feed feed);
        List<NonCachedItem> RefreshAll();
        List<FeedItem> GetAllArticles();
        Feed GetFeedByTitle(string title);
        Feed GetFeedByUrl(string url);
        FeedItem GetFeedItemByUrl(string url);
        FavoriteItem GetFavoriteByUrl(string url);
        bool PreserveFeeds(string path);
        bool PreserveState(string path);
        void ReloadRemovedItems(string path);
        void SaveUrlHistory(string path);
        void SaveFavoriteHistory(string path);
        void SaveExportPaths(string path);
    }
}
