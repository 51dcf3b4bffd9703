using System;
using System.Text.RegularExpressions;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 采集到的文章
	/// </summary>
	public class NewsDocument
	{
		public const int STATUS_COLLECTED = 0;
		public const int STATUS_POST_DOCUMENT = 1;
		public const int STATUS_RETIRED = 2;

		public string Title;
		public string Url;
		public string Content;
		/// <summary>
		/// 来源网站（主机名）
		/// </summary>
		public string Website;
		/// <summary>
		/// 页面上的发布时间，找不到时为空
		/// </summary>
		public string publishTime;
		public DateTime collectTime = DateTime.Now;
		public string Keyword;
		public bool ImportantKey;
		/// <summary>
		/// 所属网站与栏目
		/// </summary>
		public string SiteName;
		public string ColumnID;
		public int Status = STATUS_COLLECTED;
		public string PostID;

		/// <summary>
		/// 去掉正文中指向来源网站的链接，只留链接文字
		/// </summary>
		public void RemoveHref(string website)
		{
			if (string.IsNullOrEmpty(Content) || string.IsNullOrEmpty(website))
				return;
			Content = Regex.Replace(Content, "<a\\b[^>]*href\\s*=\\s*[\"']?[^\"'>]*" + Regex.Escape(website) + "[^>]*>(.*?)</a>", "$1",
			                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}
	}
}
