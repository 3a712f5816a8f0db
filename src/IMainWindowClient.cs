/*
 * Lets other parts reach the main window without its class: its scripting events and feeds,
 * marking articles read or favorite, managing recommended and listed feeds, refreshing, closing,
 * and updating menus, tooltips, the tree and the status bar.
 */
using System.Collections.Generic;

namespace Crayfish
{
    /// <summary>
    /// What the dialogs, the feed manager and scripts may ask of the main window.
    /// </summary>
    public interface IMainWindowClient
    {
        ScriptingEvents Events { get; }
        bool ShowOnStartUp { get; }
        List<Feed> AvailableFeeds { get; }
        /// <summary>
        /// Articles are identified by their URL here, as in Feed and FeedItem.
        /// </summary>
        void MarkArticleAsRead(string url);
        void MarkAsFavorite(string url);
        void AddRecommendedFeed(RecommendedFeed feed);
        void RemoveFeedIfAvailable(Feed feed);
        void DisableRecommendedFeedOnStartup();
        void EnableRecommendedFeedOnStartup();
        void RefreshAll();
        void RemoveOneFeed(string title);
        void AppClose();
        void SetRegisterMenuStateAndText(string text, bool state);
        void InitReadingPanel();
        void SetToolTipStatus(bool disable);
        void SetFeedTreeArticleLines();
        void RefreshFeedDisplayThreadSafe();
        void SetRightStatusTextThreadSafe(string text);
        void SetSyncIsOnGoingFlag(bool value);
    }
}
