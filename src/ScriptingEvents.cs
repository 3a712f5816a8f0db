/*
 * Holds one event for each program change that scripts can subscribe to, with a Raise method for
 * each that the program calls. Each Raise method passes its value to the shared helper, which does
 * nothing when no handler is attached.
 */
using System;

namespace Crayfish
{
    /// <summary>
    /// The program's changes that scripts can listen to.
    /// </summary>
    public class ScriptingEvents
    {
        public event Action<FeedItem> OnNewArticle;
        public event Action<Feed> OnAddFeed;
        public event Action<Feed> OnRemoveFeed;
        public event Action<FeedItem> OnMarkAsRead;
        public event Action<FavoriteItem> OnAddFavorite;
        public event Action<FavoriteItem> OnRemoveFavorite;

        public void RaiseOnNewArticle(FeedItem item)
        {
            Raise(OnNewArticle, item);
        }

        public void RaiseOnAddFeed(Feed feed)
        {
            Raise(OnAddFeed, feed);
        }

        public void RaiseOnRemoveFeed(Feed feed)
        {
            Raise(OnRemoveFeed, feed);
        }

        public void RaiseOnMarkAsRead(FeedItem item)
        {
            Raise(OnMarkAsRead, item);
        }

        public void RaiseOnAddFavorite(FavoriteItem item)
        {
            Raise(OnAddFavorite, item);
        }

        public void RaiseOnRemoveFavorite(FavoriteItem item)
        {
            Raise(OnRemoveFavorite, item);
        }

        /// <summary>
        /// The handler arrives as a parameter, so the null check and the call use the same
        /// delegate. Handlers run synchronously in the order they subscribed. An exception thrown
        /// by a handler passes to whoever called Raise.
        /// </summary>
        private static void Raise<T>(Action<T> handler, T value)
        {
            if (handler != null)
            {
                handler(value);
            }
        }
    }
}
