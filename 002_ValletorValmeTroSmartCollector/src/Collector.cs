using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 一次采集的回调：关键词来源与进度通知
	/// </summary>
	public class CollectRunnerContext
	{
		public Func<string> KeywordProvider;
		public Func<int> KeywordsCountProvider;
		public Action<string> KeywordProcessing;
		public Action<string> KeywordProcessingUI;
		public Action<string> KeywordProcessed;
		public Action<string> KeywordProcessedUI;
		public bool AutoPublish;
		public Func<string, bool> ExistsUrl;
	}

	/// <summary>
	/// 按栏目的入口地址和关键词采集文章
	/// </summary>
	public static class Collector
	{
		public static void CollectDocuments(ColumnConfig config, CollectorSite site, CollectRunnerContext context, CollectEventHandler handler)
		{
			int count = context.KeywordsCountProvider();
			for (int k = 0; k < count; k++)
			{
				string keyword = context.KeywordProvider();
				Call(context.KeywordProcessing, keyword);
				Call(context.KeywordProcessingUI, keyword);
				string entry = config.EntryUrl.Contains("{0}") ? string.Format(config.EntryUrl, keyword) : config.EntryUrl;
				string html = GetHtml(entry, site);
				if (html == null)
				{
					handler(null, new CollectEventArgs("入口页面无法打开：" + entry, config));
				}
				else
				{
					int collected = 0;
					foreach (UrlItem link in HttpService.Extract(new Uri(entry), html, config.UrlPattern))
					{
						if (config.NewsLimit > 0 && collected >= config.NewsLimit)
							break;
						if (context.ExistsUrl != null && context.ExistsUrl(link.Url))
							continue;
						NewsDocument doc = CollectDocument(link, site, config, System.Web.HttpUtility.UrlDecode(keyword));
						handler(null, doc == null ? new CollectEventArgs("文章页面无法打开：" + link.Url, config) : new CollectEventArgs(doc, config));
						if (doc != null)
							collected++;
					}
				}
				Call(context.KeywordProcessed, keyword);
				Call(context.KeywordProcessedUI, keyword);
			}
		}

		static void Call(Action<string> action, string keyword)
		{
			if (action != null)
				action(keyword);
		}

		internal static string GetHtml(string url, CollectorSite site)
		{
			return HttpService.GetHtml(url, site.Encoding, site.Cookie, HttpService.DefaultAgent, null, null, "", "", null, true, site.Proxy);
		}

		/// <summary>
		/// 取文章页：标题、正文（body）与页面上的第一个日期
		/// </summary>
		public static NewsDocument CollectDocument(UrlItem link, CollectorSite site, ColumnConfig config, string keyword)
		{
			string html = GetHtml(link.Url, site);
			if (html == null)
				return null;
			var page = new HtmlAgilityPack.HtmlDocument();
			page.LoadHtml(html);
			var body = page.DocumentNode.SelectSingleNode("//body");
			NewsDocument doc = new NewsDocument();
			doc.Url = link.Url;
			doc.Title = HttpService.ExtractTitle(html).Trim();
			if (string.IsNullOrEmpty(doc.Title))
				doc.Title = link.Name;
			doc.Content = (body ?? page.DocumentNode).InnerHtml.Trim();
			doc.Website = new Uri(link.Url).Host;
			Match date = Regex.Match(html, @"\d{4}-\d{1,2}-\d{1,2}( \d{1,2}:\d{2}(:\d{2})?)?");
			doc.publishTime = date.Success ? date.Value : null;
			doc.collectTime = DateTime.Now;
			doc.Keyword = keyword;
			doc.ImportantKey = !string.IsNullOrEmpty(keyword) && doc.Title != null && doc.Title.Contains(keyword);
			doc.SiteName = site.Name;
			doc.ColumnID = config.ColumnID;
			return doc;
		}
	}
}
