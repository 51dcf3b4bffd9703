/*
 * Defines five IContent holders, each keeping one target and building its ContentType title as a
 * fixed label followed by the target in square brackets, or 未指定 when the target is null. The URL
 * setters normalise input before storing it. The constructors route through those setters, so a
 * null argument throws from ToLower.
 */
using System;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
    public class SeoStatContent : IContent
    {
        string url = null;
        public string Site {
            get { return this.url; }
            set { 
                if (value.ToLower().StartsWith("http")) {
                    Uri uri = new Uri(value);
                    this.url = uri.Host;
                }
                else {
                    this.url = value;
                }
            }
        }
        public SeoStatContent(string site)
        {
            Site = site;
        }
        public string ContentType
        {
            get { return "SEO综合查询-[" + (Site == null ? "未指定" : Site) + "]"; }
        }
    }

    public class SeoKeywordAnalysisContent : IContent { 
        string url;
        public string Url
        {
            get { return this.url; }
            set
            {
                if (!value.ToLower().StartsWith("http"))
                {
                    this.url = "http://" + value;
                }
                else
                {
                    Uri uri = new Uri(value);
                    this.url = uri.AbsoluteUri;
                }
            }
        }
        public SeoKeywordAnalysisContent(string url)
        {
            Url = url;
        }
        public string ContentType
        {
            get { return "网页关键词分析-[" + (Url == null ? "未指定" : Url) + "]"; }
        }
    }

    public class SeoKeywordRankContent : IContent {
        /// <summary>
        /// Public and settable after construction; the title reads its Site and falls back to the
        /// placeholder when Keyword is null.
        /// </summary>
        public RecentKeywordRankItem Keyword;
        public SeoKeywordRankContent(RecentKeywordRankItem keyword) {
            this.Keyword = keyword;
        }
        public string ContentType
        {
            get { return "关键字排名查询-[" + (Keyword == null ? "未指定" : Keyword.Site) + "]"; }
        }
    }

    public class SeoLinksContent : IContent {
        string url;
        public string Url
        {
            get { return this.url; }
            set
            {
                if (!value.ToLower().StartsWith("http"))
                {
                    this.url = "http://" + value;
                }
                else {
                    Uri uri = new Uri(value);
                    this.url = uri.AbsoluteUri;
                }
            }
        }
        public SeoLinksContent(string url) {
            Url = url;
        }
        public string ContentType
        {
            get { return "站内链接分析-[" + (Url == null ? "未指定" : Url)+ "]"; }
        }
    }

    public class SeoFriendLinksContent : IContent {
        string url;
        public string Url
        {
            get { return this.url; }
            set
            {
                // Same rule again, so all three URL holders store comparable absolute forms.
                if (!value.ToLower().StartsWith("http"))
                {
                    this.url = "http://" + value;
                }
                else {
                    Uri uri = new Uri(value);
                    this.url = uri.AbsoluteUri;
                }
            }
        }
        public SeoFriendLinksContent(string url) {
            Url = url;
        }
        public string ContentType
        {
            get { return "友情链接管理-[" + (Url == null ? "未指定" : Url) + "]"; }
        }
    }

}
