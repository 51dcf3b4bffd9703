using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using Valletor.ValmeTro.Core;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 新闻来源的基类：按关键词或标签给出文章入口地址
	/// </summary>
	public class NewsSource
	{
		public class Item
		{
			public string link;
			public string title;
		}

		protected DateTime lastModified = DateTime.MinValue;
		protected string sourceUrl;
		private string id = Guid.NewGuid().ToString();

		public NewsSource()
		{
		}

		public NewsSource(string url)
		{
			sourceUrl = url;
		}

		public DateTime LastModified
		{
			get { return lastModified; }
			set { lastModified = value; }
		}

		public string Id
		{
			get { return id; }
		}

		/// <summary>
		/// 取来源地址的内容
		/// </summary>
		protected string HttpGet()
		{
			return Webutil.FindWebpage(sourceUrl).Text;
		}

		/// <summary>
		/// RSS 文本中的条目
		/// </summary>
		protected List<Item> str2items(string data)
		{
			var items = new List<Item>();
			if (string.IsNullOrEmpty(data))
				return items;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(data);
			foreach (XmlNode node in doc.SelectNodes("//item"))
			{
				XmlNode link = node.SelectSingleNode("link");
				XmlNode title = node.SelectSingleNode("title");
				items.Add(new Item
				{
					link = link == null ? "" : link.InnerText.Trim(),
					title = title == null ? "" : ReplaceHTMLSpecialChar(title.InnerText)
				});
			}
			return items;
		}

		protected List<UrlItem> ExtractLinks(string baseUrl, string html, string pattern)
		{
			return string.IsNullOrEmpty(html) ? new List<UrlItem>() : new List<UrlItem>(HttpService.Extract(new Uri(baseUrl), html, pattern));
		}

		/// <summary>
		/// 前 limitCount 项；limitCount 小于 1 时为全部
		/// </summary>
		protected static List<UrlItem> Limit(List<UrlItem> list, int limitCount)
		{
			return limitCount < 1 || limitCount >= list.Count ? list : list.GetRange(0, limitCount);
		}

		protected string ReplaceHTMLSpecialChar(string s)
		{
			return HttpUtility.HtmlDecode(Regex.Replace(s ?? "", "<[^>]*>", "")).Trim();
		}
	}

	/// <summary>
	/// 网页抓取
	/// </summary>
	public static class Webutil
	{
		public class Webpage
		{
			public string Url;
			public string Text;
		}

		/// <summary>
		/// 代理地址（如 127.0.0.1:8080），空为直连
		/// </summary>
		public static string Proxy;

		public static Webpage FindWebpage(string url)
		{
			IWebProxy proxy = string.IsNullOrEmpty(Proxy) ? null : new WebProxy(Proxy);
			string text = HttpService.GetHtml(url, null, "", HttpService.DefaultAgent, null, null, "", "", null, true, proxy);
			return new Webpage { Url = url, Text = text ?? "" };
		}

		public static string UrlEncode(string s)
		{
			return HttpUtility.UrlEncode(s);
		}
	}
}
