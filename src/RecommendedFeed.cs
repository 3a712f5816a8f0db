namespace Crayfish
{
    /// <summary>
    /// A feed from the recommended list, fetched when the user subscribes to it.
    /// </summary>
    public class RecommendedFeed : Feed
    {
        public RecommendedFeed(string url, int max, ScriptingEvents events)
            : base(url, max, events)
        {
        }
    }
}
