/*
 * Search engine adapter for the Chinese Yahoo search service. Search results follow the English
 * adapter's paging: 100 per request, with the start offset shifted by from, all gathered into one
 * DataSet's "result" table. Link and page counts are scraped from site explorer pages by fetching
 * raw HTML and cutting out the number inside "Inlinks (...)" or "Pages (...)". GetReverseLinkNodes
 * parses a page's result list with HtmlAgilityPack and returns the anchors under result spans.
 */
using System;
using System.Data;
using Valletor.ValmeTro.Core;

using HtmlAgilityPack;
using System.Text;

namespace Valletor.SharpSeoMaster.Core
{
    public class YahooSite : AbstractQueryEngine
    {

        override protected string PageID
        {
            get
            {
                return "2adf36f7-7d47-426e-b5b8-ce5e7bf4c6f0";
            }
        }

        public override string Name
        {
            get
            {
                return "雅虎";
            }
        }

        public override string Website
        {
            get
            {
                return "http://www.yahoo.cn";
            }
        }

        public override string Icon
        {
            get
            {
                return "icon_yahoo.gif";
            }
        }


        public override DataTable GetSearchResult(string keyword,int from, int count)
        {
            DataSet ds = new DataSet();
            // count 300 with from 0 asks for offsets 1, 101 and 201; a remainder under 100 is
            // dropped.
            int num = count / 100;
            Uri uri = new Uri("http://search.cn.yahoo.com/search?p=" + Uri.EscapeDataString(keyword) + "&v=web&n=100&b=");
            for (int i = 0; i < num; i++)
            {
                GetDataSet("174ce3da-522d-46e5-a8fd-70daf773b13e", uri.AbsoluteUri + (i * 100 + 1+from).ToString(), "", ds);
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
			Uri uri=new Uri("http://search.cn.yahoo.com/search?p="+Uri.EscapeDataString(keyword)+"&v=web&n=100&b=");
			// Always five fixed page anchors; count is not read.
			sb.AppendLine("<a target='_blank' href='"+uri.AbsoluteUri+"0'>1-100</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+"100'>101-200</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+"200'>201-300</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+"300'>301-400</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+"400'>401-500</a>");
			return sb.ToString();
		}

        public override string GetQueryLinkUrl(string siteurl)
        {
            // Both site explorer addresses differ only in the bwm flags appended after siteurl.
            return "http://siteexplorer.search.yahoo.com/search?p="   
                + siteurl+"&bwm=i&bwmo=d&bwmf=u";
        }
        public override string GetLinkCount(string siteurl)
        {
            string rawhtml = GetContent(
                this.GetQueryLinkUrl(siteurl), "utf-8","");
            // Takes the text between "Inlinks (" and the next ")" and strips commas, so "Inlinks
            // (12,345)" yields "12345"; the value is not parsed as an integer.
            string val = GetBlock(rawhtml, "Inlinks (", ")", false, "0").Replace(",", "");
            return val;
        }

        public override string GetSiteCount(string siteurl)
        {
            string rawhtml = GetContent(
                this.GetQuerySiteUrl(siteurl), "utf-8","");
            // Same extraction for "Pages (", so "Pages (1,024)" gives "1024".
            string val = GetBlock(rawhtml, "Pages (", ")", false, "0").Replace(",", "");
            return val;
        }

        public override string GetQuerySiteUrl(string siteurl)
        {
            return "http://siteexplorer.search.yahoo.com/search?p="   
                + siteurl + "&bwmf=u&bwmo=d";
        }
		
		public HtmlNodeCollection GetReverseLinkNodes(string url)
		{
			// Fetched through HttpService rather than the base class's GetContent.
			string html=HttpService.GetHtml(url,"utf-8");
			string BLOCK_KEY="<ol id=\"result-list\"><";
			// Returns null when the result-list opening tag is absent.
			int ptl0=html.IndexOf(BLOCK_KEY);
			if(ptl0==-1)
			{
				return null;
			}
			
			int ptl1=html.IndexOf("</ol>",ptl0);
			// The added 5 is the length of "</ol>", so the block keeps its closing tag.
			string block = html.Substring(ptl0,ptl1-ptl0+5);
			
			HtmlDocument myHtml=new HtmlDocument();
			myHtml.LoadHtml(block);
			
			//反向链接,不同于搜索列表中的标题
			HtmlNodeCollection titleNodes= myHtml.DocumentNode.SelectNodes("//span[@class='result']/a");
			return titleNodes;
		}
		
		
		
		

        public override string SearchEngineName
        {
            get
            {
                return "雅虎";
            }
        }

        public override string GetSearchUrl(string keyword)
        {
            // Plain query address for the Chinese service, without paging parameters.
            Uri uri = new Uri ("http://search.cn.yahoo.com/search?p=" + Uri.EscapeDataString(keyword));
            return uri.AbsoluteUri;
        }
    }
}
