/*
 * Sogou query engine: builds Sogou search, site: and link: URLs, and parses result pages through
 * cached page definitions keyed by fixed IDs. Keywords are URL-encoded in gb2312 and upper-cased.
 * GetSearchResult fetches 100-result pages into one DataSet and returns its "result" table, and
 * GetRank reads a rank value from a separate Sogou service. GetContent is overridden with a single
 * fetch using a fixed browser user agent, so the base class's retries don't apply here.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using Valletor.ValmeTro.Core;
namespace Valletor.SharpSeoMaster.Core
{
    public class SogouSite : AbstractQueryEngine,IRank
    {
        protected override string PageID
        {
            get { return "abbd131b-1a7b-4072-bf87-ef36230304e0"; }
        }

        private const string RankPageID = "06d87b56-6a08-49dd-932d-f96c8bbd13a3";

        public override string Name
        {
            get { return "搜狗"; }
        }

        public override string Website
        {
            get { return "http://www.sogou.com"; }
        }

        public override string Icon
        {
            get { return "icon_sogou.gif"; }
        }

        /// <summary>
        /// count and from are cut to whole hundreds: from 200 and count 300 fetch pages 3, 4 and 5.
        /// All pages fill the same DataSet, so the table gathers every page's rows. With count
        /// under 100 nothing is fetched and the new DataSet has no "result" table, so null is
        /// returned.
        /// </summary>
        public override DataTable GetSearchResult(string keyword, int from, int count)
        {
            DataSet ds = new DataSet();
            int times = count / 100;
            int fromtimes = from / 100;
            string word = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312")).ToUpper();
            string baseurl = "http://www.sogou.com/web?query=" + word + "&num=100&page=";
            for (int i = 0; i < times; i++)
            {
	            GetDataSet("2127da59-5c93-42ac-aaa8-32a757664a6e",baseurl + (i+1+fromtimes), "", ds);
            }
            return ds.Tables["result"];
        }
        /// <summary>
        /// Returns HTML links to the first five 100-result pages; count is not used.
        /// </summary>
        public override string GetSearchLinks(string keyword, int count)
        {
            StringBuilder builder = new StringBuilder();
            string word = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312")).ToUpper();
            string baseurl = "http://www.sogou.com/web?query=" + word + "&num=100&page=";
            builder.AppendLine("<a target='_blank' href='" + baseurl + "1'>1-100</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + baseurl + "2'>101-200</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + baseurl + "3'>201-300</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + baseurl + "4'>301-400</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + baseurl + "5'>401-500</a>");
            return builder.ToString();
        }
        public override string GetQueryLinkUrl(string siteurl)
        {
            return "http://www.sogou.com/web?query=link%3A" + siteurl;
        }
        
        public override string GetQuerySiteUrl(string siteurl)
        {
            return "http://www.sogou.com/web?query=site%3A" + siteurl;
        }

        public string GetRank(string site)
        {
            string url = "http://rank.ie.sogou.com/sogourank.php?ur=http://" + site + "/";
            string result = GetContent(url, "gb2312","");
            return result.Replace("sogourank=", "");
        }

        /// <summary>
        /// One attempt only; whatever HttpService.GetHtml throws reaches the caller instead of
        /// being retried.
        /// </summary>
        public override string GetContent(string url, string encoding, string cookie)
        {
            return  HttpService.GetHtml(url, encoding, cookie, "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; Maxthon; .NET CLR 1.1.4322; .NET CLR 2.0.50727)");
        }

        public override string SearchEngineName
        {
            get { return "搜狗";}
        }

        public string RankName
        {
            get { return "搜狗排名"; }
        }

        public override string GetSearchUrl(string keyword)
        {
            string word = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312")).ToUpper();
            string url = "http://www.sogou.com/web?query=" + word;
            return url;
        }
        public bool Desc
        {
            get
            {
                return true;
            }
        }
    }
}
