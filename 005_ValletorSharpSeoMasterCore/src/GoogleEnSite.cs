/*
 * Builds English-language, US-region Google queries on the same host as the base class, adding
 * hl=en, gl=US and pws=0 to every search, site: and link: URL. Result tables are still assembled
 * by the inherited GetDataSet, one 100-result page per call. Page fetches go straight to
 * HttpService with the cookie given to the constructor.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core {
    public class GoogleEnSite : GoogleSite {

        public GoogleEnSite(string cookie)
            : base(cookie) {

        }

        public override string Name {
            get {
                return "Google.com";
            }
        }
        /// <summary>
        /// 谷歌英文
        /// </summary>
        public override string SearchEngineName {
            get {
                return "谷歌英文";
            }
        }

        public override string Website {
            get {
                return @"http://www.google.com.hk";
            }
        }

        public override string GetSearchUrl(string keyword) {
            Uri uri = new Uri("http://www.google.com.hk/search?num=100&gl=US&pws=0&hl=en&q=" + Uri.EscapeDataString(keyword));
            return uri.AbsoluteUri;
        }

        public override string GetQuerySiteUrl(string siteurl) {
            return "http://www.google.com.hk/search?hl=en&gl=US&pws=0&q=site%3A" + siteurl;
        }
        protected override string AdUrlStartWith {
            get {
                return "http://www.google.com";
            }
        }
        public override DataTable GetSearchResult(string keyword, int from, int count) {
            DataSet dsresult = new DataSet();
            // Only whole pages are requested. With count 250 and from 0, page is 2, so start=0 and
            // start=100 are fetched. A count below 100 fetches nothing; the DataSet then has no
            // "result" table, so null is returned.
            int page = count / 100;
            Uri uri = new Uri("http://www.google.com.hk/search?num=100&gl=US&pws=0&hl=en&q=" + Uri.EscapeDataString(keyword) + "&start=");

            for (int i = 0; i < page; i++) {
                // Every page is parsed into the same dsresult, so rows from all pages accumulate
                // in one table.
                GetDataSet("9b39e45c-5f5f-4b0e-83dd-62d9b2aa46b1", uri.AbsoluteUri + (i * 100 + from), "", dsresult);
            }

            return dsresult.Tables["result"];

        }
        public override string GetContent(string url, string encoding, string cookie) {
            try {
                // The cookie argument is not used; requests carry the cookie stored by the
                // constructor. Any exception yields an empty string.
                string content = HttpService.GetHtml(url, encoding, this.cookie, "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2;)", null, null, null, null, null, true);
                return content;
            } catch (Exception) {
                return "";
            }
        }

        public override string GetSearchLinks(string keyword, int count) {
            StringBuilder sb = new StringBuilder();
            Uri uri = new Uri("http://www.google.com.hk/search?gl=US&pws=0&hl=en&q=" + Uri.EscapeDataString(keyword) + "&num=100&start=");

            // Always five fixed links covering results 1 to 500, whatever count is.
            sb.AppendLine("<a target='_blank' href='" + uri.AbsoluteUri + "0'>1-100</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "100'>101-200</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "200'>201-300</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "300'>301-400</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "400'>401-500</a>");

            return sb.ToString();
        }
        public override string GetQueryLinkUrl(string siteurl) {
            return @"http://www.google.com.hk/search?gl=US&pws=0&hl=en&q=link%3A" + siteurl;
        }
    }
}
