using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Opens the SEO contents (site overview, keyword rank, keyword analysis, links, friend links)
    /// in a SeoViewContent. Registered under /ValmeTro/ContentBindings.
    /// </summary>
    public class SeoContentBinding : IContentBinding
    {
        public bool CanCreateContent(IContent content)
        {
            return content is SeoStatContent || content is SeoKeywordRankContent || content is SeoKeywordAnalysisContent
                || content is SeoLinksContent || content is SeoFriendLinksContent;
        }

        public ITaskViewContent CreateContent(IContent content)
        {
            return new SeoViewContent(content);
        }
    }
}
