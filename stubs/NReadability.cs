// Replacement for NReadability, which is not served here: only the members the program calls,
// handing the real work to the served package SmartReader.
namespace NReadability
{
    public class TranscodingInput
    {
        public TranscodingInput(string html)
        {
            Html = html;
        }

        public string Html { get; private set; }
    }

    public class TranscodingResult
    {
        public string ExtractedContent { get; internal set; }
    }

    public class NReadabilityTranscoder
    {
        public TranscodingResult Transcode(TranscodingInput input)
        {
            SmartReader.Article article = new SmartReader.Reader("http://localhost/", input.Html).GetArticle();
            return new TranscodingResult { ExtractedContent = article.Content };
        }
    }
}
