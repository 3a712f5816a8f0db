namespace Crayfish
{
    /// <summary>
    /// An article marked as favorite, kept in fav.dat.
    /// </summary>
    public class FavoriteItem
    {
        public FavoriteItem(string url, string title, string summary)
        {
            Url = url;
            Title = title;
            Summary = summary;
        }

        public string Url { get; private set; }

        public string Title { get; private set; }

        public string Summary { get; private set; }
    }
}
