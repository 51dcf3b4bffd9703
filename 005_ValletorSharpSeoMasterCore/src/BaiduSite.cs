using System;
using System.Text;
using System.Data;
using System.Web;
using Valletor.ValmeTro.Core;
namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Baidu: indexed pages (site:), backlinks (domain:) and keyword results, read with the
    /// extraction rules of its count and result pages.
    /// </summary>
    public class BaiduSite : AbstractQueryEngine
    {
        protected override string PageID
        {
            get { return "5c1d0e7a-8a3e-4a57-9f0b-2f6f3f7b6a11"; }
        }

        private const string ResultPageID = "9e2b4c3d-6f71-4d8a-a5b0-3c7d2e1f9a42";

        public override string Name
        {
            get { return "百度"; }
        }

        public override string Website
        {
            get { return "http://www.baidu.com"; }
        }

        public override string Icon
        {
            get { return "icon_baidu.gif"; }
        }

        private string GetWord(string keyword)
        {
            return HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312")).ToUpper();
        }

        /// <summary>
        /// Baidu pages hold up to 100 results (rn=100); pn is the 0-based offset of the page.
        /// </summary>
        public override DataTable GetSearchResult(string keyword, int from, int count)
        {
            DataSet ds = new DataSet();
            int times = count / 100;
            string baseurl = "http://www.baidu.com/s?wd=" + GetWord(keyword) + "&rn=100&pn=";
            for (int i = 0; i < times; i++)
            {
                GetDataSet(ResultPageID, baseurl + (i * 100 + from), "", ds);
            }
            return ds.Tables["result"];
        }

        public override string GetSearchLinks(string keyword, int count)
        {
            StringBuilder builder = new StringBuilder();
            string baseurl = "http://www.baidu.com/s?wd=" + GetWord(keyword) + "&rn=100&pn=";
            builder.AppendLine("<a target='_blank' href='" + baseurl + "0'>1-100</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + baseurl + "100'>101-200</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + baseurl + "200'>201-300</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + baseurl + "300'>301-400</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + baseurl + "400'>401-500</a>");
            return builder.ToString();
        }

        public override string GetQueryLinkUrl(string siteurl)
        {
            return "http://www.baidu.com/s?wd=domain%3A" + siteurl;
        }

        public override string GetQuerySiteUrl(string siteurl)
        {
            return "http://www.baidu.com/s?wd=site%3A" + siteurl;
        }

        public override string GetContent(string url, string encoding, string cookie)
        {
            return GetContent(url, encoding, cookie, "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2;", null, null, null, null);
        }

        public override string SearchEngineName
        {
            get { return "百度"; }
        }

        public override string GetSearchUrl(string keyword)
        {
            return "http://www.baidu.com/s?wd=" + GetWord(keyword);
        }
    }
}
