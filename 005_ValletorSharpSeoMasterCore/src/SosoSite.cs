/*
 * Provides another engine's search, link-query and site-query addresses and gathers paged results
 * through the inherited GetDataSet. It uses pages of 20, chosen by a 1-based pg parameter. The
 * keyword is URL-encoded as gb2312 bytes and then upper-cased, and each method that builds a
 * search address repeats that encoding.
 */
using System;
using System.Text;
using System.Data;
using System.Web;

namespace Valletor.SharpSeoMaster.Core
{
    public class SosoSite : AbstractQueryEngine, IQueryLink, IQuerySite
    {

        protected override string PageID
        {
            get { return "7b25a6b2-9d52-43f6-8324-6361bb68bd5d"; }
        }

        public override string Name
        {
            get { return "Soso"; }
        }

        public override string Website
        {
            get { return "http://www.soso.com"; }
        }

        public override string Icon
        {
            get { return "icon_soso.gif"; }
        }

        public override DataTable GetSearchResult(string keyword, int from, int count)
        {
            DataSet result = new DataSet();
            // Only whole pages are counted: from=40, count=60 gives havepageindex 2 and three
            // requests for pg=3, 4 and 5, while a count below 20 makes no request and the table
            // lookup yields null.
            int needcount = count / 20;
            int havepageindex = from / 20;
            // ToUpper applies to the whole string, so besides turning %d6-style escapes into %D6
            // it also changes letters, as in seo becoming SEO; spaces are encoded as +.
            string keywordencoding = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312")).ToUpper();
            string prefixurl = "http://www.soso.com/q?w=" + keywordencoding + "&num=20&pg=";
            for (int i = 0; i < needcount; i++) { 
                // Unlike the other engine, these requests carry an empty cookie.
                GetDataSet("9afa8b9d-f749-4824-aca3-32ed2a5613bb", prefixurl + (i + 1 + havepageindex), "", result);
            }
            return result.Tables["result"];
        }

        public override string GetSearchLinks(string keyword, int count)
        {
            StringBuilder result = new StringBuilder();
            string keywordencoding = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312")).ToUpper();
            string prefixurl = "http://www.soso.com/q?w=" + keywordencoding + "&num=20&pg=";
            // Ten fixed links for pages 1 to 10, each labelled with its 20-result range.
            result.AppendLine("<a target='_blank' href='" + prefixurl + "1'>1-20</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "2'>21-40</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "3'>41-60</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "4'>61-80</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "5'>81-100</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "6'>101-120</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "7'>121-140</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "8'>141-160</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "9'>161-180</a>&nbsp;")
                  .AppendLine("<a  target='_blank'href='" + prefixurl + "10'>181-200</a>&nbsp;");
         
            return result.ToString();
        }

        public override string GetQueryLinkUrl(string siteurl)
        {
            // %3A is the encoded colon, so the engine sees link:<siteurl>; siteurl is appended as
            // given.
            return "http://www.soso.com/q?w=link%3A" + siteurl;
        }

        public override string GetQuerySiteUrl(string siteurl)
        {
            return "http://www.soso.com/q?w=site%3A" + siteurl;
        }

        public override string SearchEngineName
        {
            get { return "搜搜"; }
        }
    
        public override string GetSearchUrl(string keyword)
        {
            string keywordencoding = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312")).ToUpper();
            // No num or pg parameter is added here, unlike the paged addresses.
            string prefixurl = "http://www.soso.com/q?w=" + keywordencoding;
            return prefixurl;
        }

    }

}
