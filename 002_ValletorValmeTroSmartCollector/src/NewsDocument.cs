using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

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
		/// 在草稿箱中打开过
		/// </summary>
		public bool IsOpened;

		[XmlIgnore]
		public string Addtime
		{
			get { return collectTime.ToString(GlobalSettings.DATETIME_FORMATTER); }
		}

		[XmlIgnore]
		public bool IsPublished
		{
			get { return Status == STATUS_POST_DOCUMENT; }
		}

		/// <summary>
		/// 状态文字
		/// </summary>
		[XmlIgnore]
		public string state
		{
			get { return Status == STATUS_POST_DOCUMENT ? "已发布" : Status == STATUS_RETIRED ? "已作废" : "已采集"; }
		}

		/// <summary>
		/// 草稿箱所用的文章信息：标题、标识（地址）、时间与关键词
		/// </summary>
		[XmlIgnore]
		public DocumentInfo info
		{
			get { return new DocumentInfo(this); }
		}

		public class DocumentInfo
		{
			private readonly NewsDocument doc;

			public DocumentInfo(NewsDocument doc)
			{
				this.doc = doc;
			}

			public string title
			{
				get { return doc.Title; }
				set { doc.Title = value; }
			}

			public string Id
			{
				get { return doc.Url; }
			}

			public string datetime
			{
				get { return doc.collectTime.ToString(GlobalSettings.DATETIME_FORMATTER); }
			}

			public string key
			{
				get { return doc.Keyword; }
			}
		}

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
