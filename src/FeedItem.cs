using System;
using System.Text.RegularExpressions;

namespace Crayfish
{
    /// <summary>
    /// One article of a feed. Missing parts are kept as empty strings.
    /// </summary>
    public class FeedItem
    {
        private const int MINI_SUMMARY_LENGTH = 200;

        public FeedItem(string url, string title, string published, string summary, Feed parent)
        {
            Url = url;
            Title = title ?? "";
            Published = published ?? "";
            Summary = summary ?? "";
            ParentFeed = parent;
        }

        public string Url { get; private set; }

        public string Title { get; private set; }

        public string Published { get; private set; }

        public string Summary { get; private set; }

        public Feed ParentFeed { get; private set; }

        /// <summary>
        /// The summary as plain text on one line, cut to a tooltip's length.
        /// </summary>
        public string ArticleSummaryMini
        {
            get
            {
                string text = Regex.Replace(Regex.Replace(Summary, "<[^>]*>", " "), @"\s+", " ").Trim();
                if (text.Length > MINI_SUMMARY_LENGTH)
                {
                    text = text.Substring(0, MINI_SUMMARY_LENGTH) + "...";
                }
                return text;
            }
        }
    }
}
