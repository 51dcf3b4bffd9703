/*
 * Search engine adapter for the English Yahoo search service, built on the shared query engine
 * base. Results are requested 100 at a time by appending a start offset to a fixed query address.
 * Each page address goes to GetDataSet with the same extraction identifier, filling one shared
 * DataSet whose "result" table is returned. GetSearchLinks builds HTML anchors for the first five
 * result pages. Link counts come from GetValue on the site explorer address, which is also the
 * site query address.
 */
using System;
using System.Data;
namespace Valletor.SharpSeoMaster.Core
{
	public class YahooEnSite:AbstractQueryEngine
	{

        override protected string PageID
        {
            get
            {
                return "7a013dd9-60d4-4964-88a2-1ee346699520";
            }
        }

        public override string Name
        {
            get
            {
                return "雅虎英文";
            }
        }

        public override string Website
        {
            get
            {
                return "http://www.yahoo.com";
            }
        }

        public override string Icon
        {
            get
            {
                return "icon_yahoo.gif";
            }
        }

        public override DataTable GetSearchResult(string keyword, int count)
        {
            DataSet ds = new DataSet();
            // Only whole hundreds are fetched: count 250 gives num 2, so offsets 1 and 101; any
            // count under 100 fetches nothing.
            int num = count / 100;
            // The keyword is escaped as a data string, and the page start offset is appended
            // after it.
            Uri uri = new Uri("http://search.yahoo.com/search?p=" + Uri.EscapeDataString(keyword) + "&v=web&n=100&b=");
            for (int i = 0; i < num; i++)
            {
                GetDataSet("b3246c05-578d-4daf-8853-d2467d9220be",
                uri.AbsoluteUri + (i * 100 + 1).ToString(), "", ds);
            }
            // The indexer yields null when no page added a "result" table, for example when count
            // is under 100.
            return ds.Tables["result"];
        }

        /// <summary>
        /// Pages are fetched starting after the first "from" results; with from set to 0 this
        /// overload fetches the same pages as the two-argument one.
        /// </summary>
        public override DataTable GetSearchResult(string keyword,int from, int count)
        {
            DataSet ds = new DataSet();
            // from shifts every offset: from 50 with count 200 requests offsets 51 and 151.
            int num = count / 100;
            Uri uri = new Uri("http://search.yahoo.com/search?p=" + Uri.EscapeDataString(keyword) + "&v=web&n=100&b=");
            for (int i = 0; i < num; i++)
            {
                GetDataSet("b3246c05-578d-4daf-8853-d2467d9220be",
                uri.AbsoluteUri + (from + i * 100 + 1).ToString(), "", ds);
            }
            return ds.Tables["result"];
        }



		/// <summary>
		/// 获取搜索结果连接HTML文本.
		/// </summary>
		/// <param name="keyword">搜索关键字</param>
		/// <param name="count">结果深度</param>
		/// <returns>HTML文本</returns>
		public override string GetSearchLinks(string keyword,int count)
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			Uri uri=new Uri("http://search.yahoo.com/search?p="+Uri.EscapeDataString(keyword)+"&v=web&n=100&b=");
			// count is not read; the five anchors are always 1-100 through 401-500, with offsets 0
			// to 400 appended as literal text.
			sb.AppendLine("<a target='_blank' href='"+uri.AbsoluteUri+"0'>1-100</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+"100'>101-200</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+"200'>201-300</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+"300'>301-400</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+"400'>401-500</a>");
			return sb.ToString();
		}

        public override string GetQueryLinkUrl(string siteurl)
        {
            // Same address as GetQuerySiteUrl; siteurl is appended as given, without escaping.
            return "http://siteexplorer.search.yahoo.com/search?p=" + siteurl;
        }
        public override string GetLinkCount(string siteurl)
        {
            // Hands an extraction identifier, the query address and the names "data" and "num" to
            // GetValue, and returns its result unchanged.
            return GetValue("9064840a-4712-4df5-935b-63746fa41aa6",
                this.GetQueryLinkUrl(siteurl), "",
                "data", "num");
        }

        public override string GetQuerySiteUrl(string siteurl)
        {
            return "http://siteexplorer.search.yahoo.com/search?p=" + siteurl;
        }

        public override string SearchEngineName
        {
            get
            {
                return "雅虎英文";
            }
        }

        public override string GetSearchUrl(string keyword)
        {
            // Plain query address with no paging parameters, returned in the normalized
            // AbsoluteUri form.
            Uri uri = new Uri ("http://search.yahoo.com/search?p=" + Uri.EscapeDataString(keyword));
            return uri.AbsoluteUri;
        }
	}
}
