/*
 * Builds search, link-query and site-query addresses for one search engine and collects paged
 * result tables by handing page URLs to the inherited GetDataSet, which receives the shared
 * DataSet. GetSearchResult asks for results in blocks of 50, while GetSearchLinks returns five
 * hand-built links in steps of 10. All the addresses share the same search path and q parameter,
 * with the keyword escaped as a data string.
 */
using System;
using System.Text;
using System.Data;
using System.Web;

namespace Valletor.SharpSeoMaster.Core
{
    public class BingSite : AbstractQueryEngine, IQueryLink, IQuerySite
    {
        /// <summary>
        /// Passed unchanged as the cookie on every result-page request made by GetSearchResult.
        /// </summary>
        private string cookie = "SRCHHPGUSR=NEWWND=1&ADLT=STRICT&NRSLT=50&NRSPH=2&SRCHLANG=&AS=1";
        protected override string PageID
        {
            get { return "c7f9a03e-ed9f-4f14-826f-f51788e843d8"; }
        }

        public override string Name
        {
            get { return "必应"; }
        }

        public override string Website
        {
            get { return "http://cn.bing.com"; }
        }

        public override string Icon
        {
            get { return "icon_yodao.gif"; }
        }
        public override DataTable GetSearchResult(string keyword, int from, int count)
        {
            DataSet result = new DataSet();
            // Only whole blocks of 50 are counted: count=120 gives 2 requests, and a count below
            // 50 gives none, so the set stays empty and the final table lookup yields null.
            int needcount = count / 50;
            int havepageindex = from / 50;
            
            // The keyword is escaped as a data string before it is placed in the query.
            Uri uri = new Uri("http://cn.bing.com/search?q=" + Uri.EscapeDataString(keyword) + "&first=" );
            for (int i = 0; i < needcount; i++) { 
                // The very first block is requested with an empty first parameter, and every other
                // request appends i*50+1, so from=0, count=100 fetches first= and then first=51;
                // havepageindex only decides this choice and is not added to the offset, so
                // from=100 starts at first=1.
                if ((i == 0) && (havepageindex == 0))
                {
                    GetDataSet("df52f906-14f5-4db0-9e1e-e8a69ba8eb00", uri.AbsoluteUri, cookie, result);
                }
                else {
                    GetDataSet("df52f906-14f5-4db0-9e1e-e8a69ba8eb00", uri.AbsoluteUri  + ((i * 50)+1), cookie, result);
                }
            }
            return result.Tables["result"];
        }

        public override string GetSearchLinks(string keyword, int count)
        {
            StringBuilder result = new StringBuilder();
            Uri uri = new Uri("http://cn.bing.com/search?q=" + Uri.EscapeDataString(keyword)+"&first=");
            result.AppendLine("<a target='_blank' href='" + uri.AbsoluteUri + "0'>1-10</a>&nbsp;")
            .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "10'>11-20</a>&nbsp;")
            .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "20'>21-30</a>&nbsp;")
            .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "30'>31-40</a>&nbsp;")
            .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "40'>41-50</a>");
            return result.ToString();
        }

        public override string GetQueryLinkUrl(string siteurl)
        {
            // %3A is the encoded colon, so the engine sees link:<siteurl>; siteurl is appended as
            // given.
            return "http://cn.bing.com/search?q=link%3A" + siteurl;
        }

        public override string GetQuerySiteUrl(string siteurl)
        {
            return "http://cn.bing.com/search?q=site%3A"+siteurl;
        }

        public override string SearchEngineName
        {
            get { return "必应"; }
        }

        public override string GetSearchUrl(string keyword)
        {
            Uri uri = new Uri("http://cn.bing.com/search?q=" + Uri.EscapeDataString(keyword));
            return uri.AbsoluteUri;
        }

    }

}
