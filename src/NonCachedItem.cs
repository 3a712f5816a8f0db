using System;

namespace Crayfish
{
    /// <summary>
    /// The count of new articles of one feed after a refresh. Entries for the same feed title
    /// are equal, so a feed is listed once.
    /// </summary>
    public class NonCachedItem
    {
        private const int MAX_TITLE_LENGTH = 30;

        public NonCachedItem(string feedTitle, bool hasNotification)
        {
            FeedTitle = feedTitle;
            HasNotificationEnabled = hasNotification;
        }

        public string FeedTitle { get; private set; }

        public bool HasNotificationEnabled { get; private set; }

        public int ArticleCount { get; private set; }

        public void SetArticleCount(int count)
        {
            ArticleCount = count;
        }

        public string GetTruncatedFeedTitle()
        {
            if (FeedTitle.Length > MAX_TITLE_LENGTH)
            {
                return FeedTitle.Substring(0, MAX_TITLE_LENGTH) + "...";
            }
            return FeedTitle;
        }

        public override bool Equals(object obj)
        {
            NonCachedItem other = obj as NonCachedItem;
            return other != null && String.Equals(FeedTitle, other.FeedTitle);
        }

        public override int GetHashCode()
        {
            return FeedTitle == null ? 0 : FeedTitle.GetHashCode();
        }
    }
}
