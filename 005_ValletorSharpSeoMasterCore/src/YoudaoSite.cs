/*
 * Builds Youdao search, link: and site: query URLs and fetches result pages through the base
 * engine's GetDataSet, gathering rows into a table named result.
 */
using System;
using System.Data;
using System.Text;

namespace Valletor.SharpSeoMaster.Core
{
	public class YoudaoSite:AbstractQueryEngine,IQueryLink,IQuerySite
	{
		
		protected override string PageID {
			get {
				return "e484016f-5f8b-425d-8070-30c0cad9a53a";
			}
		}
		public override string Name {
			get {
				return "有道";
			}
		}
		
		public override string Website {
			get {
				return "http://www.youdao.com";
			}
		}
		
		public override string Icon {
			get {
				return "icon_yodao.gif";
			}
		}
		
		public override DataTable GetSearchResult(string keyword,int from,int count)
		{
			DataSet ds=new DataSet();
			// Integer division drops the remainder: count 25 gives 2 pages at start offsets from
			// and from+10, and count below 10 fetches nothing, so the Tables lookup by name
			// returns null when no result table was filled.
			int pages=count/10;
			
			Uri uri=new Uri("http://www.youdao.com/search?q="+Uri.EscapeDataString(keyword)+"&start=");
			for (int i=0;i<pages;i++) {
				// Every page goes into the same DataSet, so rows pile up across requests.
				this.GetDataSet("210b5503-b07c-4f43-8634-f6357bde54d9",uri.AbsoluteUri+(i*10+from),"",ds);
			}
			return ds.Tables["result"];
		}
		
		public override string GetSearchLinks(string keyword,int count)
		{
			StringBuilder m_SB=new StringBuilder();
			
			Uri uri=new Uri("http://www.youdao.com/search?q="+Uri.EscapeDataString(keyword)+"&start=");
			// count is not used; five fixed links cover ranks 1 to 50, each appending its start
			// offset to the escaped query.
			m_SB.AppendLine("<a target='_blank' href='"+uri.AbsoluteUri+0+"'>1-10</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+10+"'>11-20</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+20+"'>21-30</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+30+"'>31-40</a>&nbsp;")
				.AppendLine("<a  target='_blank'href='"+uri.AbsoluteUri+40+"'>41-50</a>");
			
			return m_SB.ToString();
		}
		
		
		public override string GetQueryLinkUrl(string siteurl)
		{
			// %3A is the encoded colon of the link: operator; siteurl is appended without
			// escaping.
			return "http://www.youdao.com/search?q=link%3A"+siteurl;	
		}
		
		public override string GetQuerySiteUrl(string siteurl)
		{
			return "http://www.youdao.com/search?q=site%3A"+siteurl;	
		}
		
		
		public override string SearchEngineName {
			get {
				return "有道";
			}
		}
		
		
		
		
		
		public override string GetSearchUrl(string keyword)
		{
			Uri uri=new Uri("http://www.youdao.com/search?q="+Uri.EscapeDataString(keyword));
			return uri.AbsoluteUri;
		}
		
	}
}
