using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 草稿箱：采集或编写的文章与采集关键词
	/// </summary>
	public class Draft
	{
		public const string KEYWORD_SEPERATOR = ",";
		public List<NewsDocument> Documents = new List<NewsDocument>();
		/// <summary>
		/// 关键词列表，以 KEYWORD_SEPERATOR 分隔
		/// </summary>
		public string Keywords = "";
		/// <summary>
		/// 正在采集的关键词
		/// </summary>
		public string Keyword = "";
		public string PublishedIds = "";

		/// <summary>
		/// 该关键词已采集的篇数
		/// </summary>
		public string GetKeywordState(string key)
		{
			return Documents.Count(d => d.Keyword == key).ToString();
		}
	}

	public class Keyword
	{
		public string Name;
		public string State = "";

		public Keyword(string name)
		{
			Name = name;
		}

		public static string[] GetKeywords(string keywords, string seperator, string keyword)
		{
			return (keywords + seperator + keyword).Split(new string[] { seperator }, StringSplitOptions.RemoveEmptyEntries)
				.Select(k => k.Trim()).Where(k => k != "").Distinct().ToArray();
		}

		public static string ConvertFromLines(string[] lines)
		{
			return string.Join(Draft.KEYWORD_SEPERATOR, lines.Select(l => l.Trim()).Where(l => l != "").ToArray());
		}
	}

	public static class ContentUtil
	{
		static string DraftFile
		{
			get { return Path.Combine(CollectorSetting.DataFolder, "draft.xml"); }
		}

		public static Draft GetDraft()
		{
			if (!File.Exists(DraftFile))
				return new Draft();
			using (StreamReader sr = new StreamReader(DraftFile, Encoding.UTF8))
			{
				return (Draft)new System.Xml.Serialization.XmlSerializer(typeof(Draft)).Deserialize(sr);
			}
		}

		public static void SaveDraft(Draft draft)
		{
			Directory.CreateDirectory(CollectorSetting.DataFolder);
			lock (draft.Documents)
			{
				using (StreamWriter sw = new StreamWriter(DraftFile, false, Encoding.UTF8))
				{
					new System.Xml.Serialization.XmlSerializer(typeof(Draft)).Serialize(sw, draft);
				}
			}
		}

		/// <summary>
		/// 草稿箱采集与发布所用的网站：最近采集的网站
		/// </summary>
		public static CollectorSite GetSite()
		{
			return Publisher.FindSite(CollectControlCommands.LastCollectorSite);
		}
	}

	/// <summary>
	/// 草稿箱内容：按关键词从采集点采集文章
	/// </summary>
	public class DraftContent : IContent
	{
		public Draft Draft = ContentUtil.GetDraft();
		public event CollectEventHandler Document;
		private volatile bool stop;

		public string ContentType
		{
			get { return ""; }
		}

		/// <summary>
		/// 逐个关键词、逐个采集点采集，结果存入草稿箱
		/// </summary>
		public void Collect()
		{
			stop = false;
			CollectorSite site = ContentUtil.GetSite() ?? new CollectorSite();
			ContentSettings settings = new ContentSettings();
			foreach (string key in Keyword.GetKeywords(Draft.Keywords, Draft.KEYWORD_SEPERATOR, ""))
			{
				Draft.Keyword = key;
				foreach (CollectPoint point in new CollectPointSetMan().Get(new Keyword(key)))
				{
					if (stop)
						break;
					string host = new Uri(point.Url).Host;
					string rule = settings.GetValue(host, ContentSettings.DEF_HTTP_URLREGEX);
					ColumnConfig config = new ColumnConfig { EntryUrl = point.EntryUrl, Keywords = key, NewsLimit = 10 };
					config.UrlPattern = rule == ContentSettings.DEF_HTTP_URLREGEX ? null : rule;
					CollectRunnerContext context = new CollectRunnerContext
					{
						KeywordProvider = () => HttpUtility.UrlEncode(key),
						KeywordsCountProvider = () => 1,
						ExistsUrl = url => Draft.Documents.Exists(d => d.Url == url)
					};
					Collector.CollectDocuments(config, site, context, OnCollected);
				}
			}
			ContentUtil.SaveDraft(Draft);
		}

		void OnCollected(object sender, CollectEventArgs e)
		{
			if (!e.Succeessed)
			{
				DbFactory.LogError(e.Message.StartsWith("入口") ? "采集点" : "采集器", e.Message);
				return;
			}
			lock (Draft.Documents)
			{
				Draft.Documents.Add(e.Document);
			}
			if (Document != null)
				Document(this, e);
		}

		public void StopCollect()
		{
			stop = true;
		}

		/// <summary>
		/// 按发布时间（其次采集时间）从新到旧重排
		/// </summary>
		public void Order()
		{
			lock (Draft.Documents)
			{
				Draft.Documents = Draft.Documents.OrderByDescending(d => d.publishTime ?? "").ThenByDescending(d => d.collectTime).ToList();
			}
			ContentUtil.SaveDraft(Draft);
		}

		/// <summary>
		/// 采集一篇指定地址的文章
		/// </summary>
		public void CollectCustomDocument(string url)
		{
			NewsDocument doc = Collector.CollectDocument(new UrlItem(url, url), ContentUtil.GetSite() ?? new CollectorSite(), new ColumnConfig(), Draft.Keyword);
			if (doc == null)
			{
				DbFactory.LogError("采集器", "文章页面无法打开：" + url);
				MessageService.ShowError("文章页面无法打开：" + url);
				return;
			}
			OnCollected(this, new CollectEventArgs(doc, null));
			ContentUtil.SaveDraft(Draft);
		}
	}

	/// <summary>
	/// 发布草稿箱中未发布的文章
	/// </summary>
	public class ContentEngine
	{
		public event CollectEventHandler IDocument;

		/// <summary>
		/// 返回已发布文章的标识（地址），以逗号分隔
		/// </summary>
		public string Publish(Draft draft)
		{
			CollectorSite site = ContentUtil.GetSite();
			if (site == null)
				throw new InvalidOperationException("没有可发布的网站，请先在采集器中采集一个网站的栏目。");
			List<string> ids = new List<string>();
			foreach (NewsDocument doc in draft.Documents.ToArray())
			{
				if (doc.IsPublished)
					continue;
				if (Publisher.Publish(Publisher.Modules().First(), site, doc) == PublishStatus.Successed)
					ids.Add(doc.info.Id);
				if (IDocument != null)
					IDocument(this, new CollectEventArgs(doc, null));
			}
			ContentUtil.SaveDraft(draft);
			return string.Join(",", ids.ToArray());
		}
	}

	/// <summary>
	/// 草稿箱设置，存在工作台设置中
	/// </summary>
	public class ContentSettings
	{
		public const string SITEURL_KEY = "SiteUrl";
		public const string DEF_SITEURL = "http://localhost/";
		public const string ADMINHOMEPAGE_KEY = "AdminHomepage";
		public const string DEF_ADMINHOMEPAGE = "admin/";
		public const string COLLECTPOINTS_KEY = "CollectPoints";
		/// <summary>
		/// 采集来源规则的前缀；没有规则时的值
		/// </summary>
		public const string HTTP_URLREGEX_BAK = "http://";
		public const string DEF_HTTP_URLREGEX = "http://";

		public string GetValue(string key, string def)
		{
			return PropertyService.Get("SmartCollector.Draft." + key, def);
		}

		public void SetValue(string key, string value)
		{
			PropertyService.Set("SmartCollector.Draft." + key, value);
		}
	}

	/// <summary>
	/// 采集点：以关键词填入的采集入口地址
	/// </summary>
	public class CollectPoint
	{
		public const string CP_URL_NAME_KEY = "{name}";
		public const string CP_URL_KEYWORD_KEY = "{keyword}";
		public string Url;

		/// <summary>
		/// 采集器所用的入口地址，关键词处为 {0}
		/// </summary>
		public string EntryUrl
		{
			get { return Url.Replace(CP_URL_NAME_KEY, "{0}").Replace(CP_URL_KEYWORD_KEY, "{0}"); }
		}
	}

	/// <summary>
	/// 采集点设置：设置 CollectPoints 中每行一个地址，默认为必应搜索
	/// </summary>
	public class CollectPointSetMan
	{
		public const string DEF_COLLECTPOINT = "http://www.bing.com/search?q=" + CollectPoint.CP_URL_KEYWORD_KEY;

		public List<CollectPoint> Get(Keyword keyword)
		{
			string lines = new ContentSettings().GetValue(ContentSettings.COLLECTPOINTS_KEY, DEF_COLLECTPOINT);
			return lines.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(l => new CollectPoint { Url = l.Trim() }).ToList();
		}
	}

	/// <summary>
	/// 采集与发布的失败原因记录（SQLite 表 ps_error_log）
	/// </summary>
	public static class DbFactory
	{
		public static string GetDbFileName()
		{
			Directory.CreateDirectory(CollectorSetting.DataFolder);
			string file = Path.Combine(CollectorSetting.DataFolder, "collector.db");
			SqLiteHelper.ExecuteNonQuery(file, "create table if not exists ps_error_log(id integer primary key autoincrement, category text, message text, logdate datetime)");
			return file;
		}

		public static void LogError(string category, string message)
		{
			SqLiteHelper.ExecuteNonQuery(GetDbFileName(), "insert into ps_error_log(category, message, logdate) values(?, ?, ?)", category, message, DateTime.Now);
		}
	}

	public static class SqLiteHelper
	{
		static SQLiteConnection Open(string dbFile)
		{
			SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbFile);
			conn.Open();
			return conn;
		}

		public static int ExecuteNonQuery(string dbFile, string sql, params object[] values)
		{
			using (SQLiteConnection conn = Open(dbFile))
			using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
			{
				foreach (object value in values)
					cmd.Parameters.Add(new SQLiteParameter(value));
				return cmd.ExecuteNonQuery();
			}
		}

		public static DataTable GetTable(string dbFile, string sql, params object[] values)
		{
			using (SQLiteConnection conn = Open(dbFile))
			using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
			{
				foreach (object value in values)
					cmd.Parameters.Add(new SQLiteParameter(value));
				DataSet ds = new DataSet();
				new SQLiteDataAdapter(cmd).Fill(ds);
				return ds.Tables[0];
			}
		}
	}

	public static class GlobalSettings
	{
		public const string DATETIME_FORMATTER = "yyyy-MM-dd HH:mm:ss";
		/// <summary>
		/// 请求超时（秒）、路径分隔符与上传图片所在目录
		/// </summary>
		public static int TimeOut = 30;
		public static char PathSeperater = System.IO.Path.DirectorySeparatorChar;
		public static string UploadRoot = "/upload/";

		public static class ResourceManager
		{
			/// <summary>
			/// 采集器字符串资源 Valletor.ValmeTro.SmartCollector.&lt;section&gt;.&lt;key&gt;
			/// </summary>
			public static string GetString(string section, string key)
			{
				return StringParser.Parse("${res:Valletor.ValmeTro.SmartCollector." + section + "." + key + "}");
			}
		}
	}

	public static class FormSettings
	{
		public const string PROTOCOL_DEF = "http://";
		/// <summary>
		/// 默认的采集来源规则：全部链接
		/// </summary>
		public const string DEF_URL_RULE = ".*";
	}
}
