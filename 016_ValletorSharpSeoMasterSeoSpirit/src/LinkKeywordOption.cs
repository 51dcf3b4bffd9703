/*
 * Keeps one shared, changeable set of link and keyword options, reached through a static instance
 * that all callers read and write in common.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class LinkKeywordOption
    {
      

        private const string PREFIX = "LinkKeywordOption_Option_";
        private string ApplicationPath;
        /// <summary>
        /// Built once by the static initializer, so Instance never returns null and every caller
        /// sees the same property values.
        /// </summary>
        private static LinkKeywordOption instance = new LinkKeywordOption();

        public static LinkKeywordOption Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Until they are assigned, these auto-properties hold their defaults: false, zero or null.
        /// </summary>
        public bool Used { get; set; }
        public int Deep { get; set; }
        public int IndexCondition { get; set; }
        public bool FilterIndex { get; set; }

        public int RankCount { get; set; }
        public bool QueryRank { get; set; }

        public bool AutoScroll { get; set; }

        public bool FilterDeleteOrSelect { get; set; }
        public string CurrentKeyword { get; set; }
        public string RankDomains { get; set; }

        public string ContainsKeywords { get; set; }

        public string Linkwords { get; set; }
        public string Linkwords2 { get; set; }
        public string Linkwords3 { get; set; }

        public string FilterKeywords { get; set; }

        public void Save()
        {
        }
    }
}
