/*
 * News source that searches a forum search site for a tag and returns the result links that point
 * to other sites.
 */
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using HtmlAgilityPack;
namespace Valletor.ValmeTro.SmartCollector
{
	public class SosoBBSSource : NewsSource
	{
		/// <summary>
		/// Counts fetches that returned an empty page, shared across all instances.
		/// </summary>
		static int failedCounter;

		const string SearchUrl = "http://bbs.soso.com/search?w=";

		public static int FailedCounter
		{
			get
			{
				return failedCounter;
			}
		}
		public string GetContent(string url)
		{
			string html = Webutil.FindWebpage(url).Text;
			if (html == "")
				failedCounter++;
			return html;
		}

		public string ID
		{
			get { return "SosoBBS"; }
		}

		/// <summary>
		/// 搜索结果中指向其它网站的帖子链接
		/// </summary>
		public List<UrlItem> Extract(string html)
		{
			// The regex keeps only http or https links whose host part does not contain soso.com,
			// so the search site's own navigation links are dropped.
			return ExtractLinks(SearchUrl, html, @"^https?://(?![^/]*soso\.com)");
		}

		public List<UrlItem> GetEntryList(string tag, int limitCount)
		{
			// The tag is URL-encoded onto the search address, the result page is fetched and its
			// links extracted, and the list is passed to Limit with limitCount.
			return Limit(Extract(GetContent(SearchUrl + Webutil.UrlEncode(tag))), limitCount);
		}
		
	}
	
}
