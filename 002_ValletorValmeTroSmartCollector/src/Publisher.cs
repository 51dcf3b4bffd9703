using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CookComputing.XmlRpc;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	public enum PublishStatus
	{
		Fail,
		Successed,
		Published
	}

	/// <summary>
	/// MetaWeblog 接口（metaWeblog.newPost）的 XML-RPC 代理
	/// </summary>
	public class MetaWeblogClient : XmlRpcClientProtocol
	{
		[XmlRpcMethod("metaWeblog.newPost")]
		public string newPost(string blogid, string username, string password, XmlRpcStruct post, bool publish)
		{
			return (string)Invoke("newPost", blogid, username, password, post, publish);
		}

		[XmlRpcMethod("metaWeblog.getCategories")]
		public object[] getCategories(string blogid, string username, string password)
		{
			return (object[])Invoke("getCategories", blogid, username, password);
		}
	}

	/// <summary>
	/// 发布方式
	/// </summary>
	public abstract class PublishModule
	{
		public abstract string Name { get; }
		public abstract string Description { get; }

		public abstract PublishStatus Publish(CollectorSite site, NewsDocument doc);

		/// <summary>
		/// 发布一组文章，返回发布成功的篇数
		/// </summary>
		public int PublishGroup(List<NewsDocument> group)
		{
			int count = 0;
			foreach (NewsDocument doc in group)
			{
				CollectorSite site = Publisher.FindSite(doc.SiteName);
				if (site != null && Publisher.Publish(this, site, doc) == PublishStatus.Successed)
					count++;
			}
			return count;
		}

		/// <summary>
		/// 以 XML-RPC 发布分组（名为 id 的网站）各栏目尚未发布的文章
		/// </summary>
		public static int PublishGroup(string id)
		{
			int count = 0;
			foreach (SiteColumn column in CollectorSetting.CollectionSchemes.FindAll(c => c.Domain == id))
				count += Publisher.PublishColumn(column, int.MaxValue);
			return count;
		}
	}

	/// <summary>
	/// 以 XML-RPC（MetaWeblog）发布到网站的 BaseUriString
	/// </summary>
	public class MetaWeblogPublish : PublishModule
	{
		public override string Name { get { return "MetaWeblog"; } }
		public override string Description { get { return "XML-RPC 发布到博客"; } }

		protected virtual MetaWeblogClient CreateClient(CollectorSite site)
		{
			MetaWeblogClient client = new MetaWeblogClient();
			client.Url = site.BaseUriString;
			client.Proxy = site.Proxy;
			return client;
		}

		public override PublishStatus Publish(CollectorSite site, NewsDocument doc)
		{
			XmlRpcStruct post = new XmlRpcStruct();
			post["title"] = doc.Title;
			post["description"] = doc.Content;
			post["dateCreated"] = doc.collectTime;
			doc.PostID = CreateClient(site).newPost(site.BlogID, site.Username, site.Password, post, true);
			return PublishStatus.Successed;
		}
	}

	/// <summary>
	/// 以登录 cookie 经 XML-RPC 发布
	/// </summary>
	public class PublishXunkuang : MetaWeblogPublish
	{
		public string Cookie;
		public override string Name { get { return "Cookie"; } }
		public override string Description { get { return "带登录 cookie 的 XML-RPC 发布"; } }

		protected override MetaWeblogClient CreateClient(CollectorSite site)
		{
			MetaWeblogClient client = base.CreateClient(site);
			if (!string.IsNullOrEmpty(Cookie))
				client.Headers["Cookie"] = Cookie;
			return client;
		}
	}

	/// <summary>
	/// 生成静态页面到本地站点目录
	/// </summary>
	public class SitePublish : PublishModule
	{
		public string SiteRoot = Path.Combine(CollectorSetting.DataFolder, "siteroot");
		public string Encoding = "UTF-8";
		public override string Name { get { return "本地站点"; } }
		public override string Description { get { return "生成静态页面到站点目录"; } }

		public override PublishStatus Publish(CollectorSite site, NewsDocument doc)
		{
			string folder = Path.Combine(SiteRoot, doc.ColumnID ?? "");
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, Math.Abs(doc.Url.GetHashCode()) + ".html");
			string html = string.Format("<html><head><meta charset=\"{0}\"><title>{1}</title></head><body><h1>{1}</h1>{2}</body></html>",
			                            Encoding, doc.Title, doc.Content);
			File.WriteAllText(file, html, System.Text.Encoding.GetEncoding(Encoding));
			doc.PostID = file;
			return PublishStatus.Successed;
		}
	}

	/// <summary>
	/// 发布入口
	/// </summary>
	public static class Publisher
	{
		static readonly List<PublishModule> modules = new List<PublishModule> { new MetaWeblogPublish(), new PublishXunkuang(), new SitePublish() };

		public static IEnumerable<PublishModule> Modules()
		{
			return modules;
		}

		/// <summary>
		/// 网站文件夹中名为 name 的网站
		/// </summary>
		public static CollectorSite FindSite(string name)
		{
			if (!Directory.Exists(CollectorSetting.SiteFolder))
				return null;
			foreach (string file in Directory.GetFiles(CollectorSetting.SiteFolder, "*.xml"))
			{
				CollectorSite site = new CollectorSite(file);
				if (site.Name == name)
					return site;
			}
			return null;
		}

		/// <summary>
		/// 发布一篇文章并记下结果；失败原因写入日志
		/// </summary>
		public static PublishStatus Publish(PublishModule module, CollectorSite site, NewsDocument doc)
		{
			if (doc.Status == NewsDocument.STATUS_POST_DOCUMENT)
				return PublishStatus.Published;
			try
			{
				PublishStatus status = module.Publish(site, doc);
				if (status == PublishStatus.Successed)
				{
					doc.Status = NewsDocument.STATUS_POST_DOCUMENT;
					LocalDocument.Instance.Save(doc);
				}
				return status;
			}
			catch (Exception ex)
			{
				LoggingService.Error("发布失败：" + doc.Title + " " + ex.Message);
				DbFactory.LogError("发布器", doc.Title + "：" + ex.Message);
				return PublishStatus.Fail;
			}
		}

		/// <summary>
		/// 发布栏目中最早采集、尚未发布的 count 篇文章，返回成功篇数
		/// </summary>
		public static int PublishColumn(SiteColumn column, int count)
		{
			CollectorSite site = FindSite(column.Resolve().Domain ?? "");
			if (site == null)
				return 0;
			var docs = LocalDocument.Instance.LoadAll(site.Name, column.Id)
				.Where(d => d.Status != NewsDocument.STATUS_POST_DOCUMENT).Take(count).ToList();
			return modules[0].PublishGroup(docs);
		}
	}

	/// <summary>
	/// 当前发布分组：正在发布的网站（CollectorSetting.WorkingCollector）尚未发布的文章
	/// </summary>
	public static class OutputNode
	{
		public static List<NewsDocument> CurrentGroup()
		{
			return LocalDocument.Instance.LoadAll(CollectorSetting.WorkingCollector, null)
				.Where(d => d.Status != NewsDocument.STATUS_POST_DOCUMENT).ToList();
		}
	}

	public static class Utility
	{
		/// <summary>
		/// 把文章写成临时页面，返回其地址供预览
		/// </summary>
		public static string GenerateShowDocumentUrl(NewsDocument doc)
		{
			string file = Path.Combine(Path.GetTempPath(), "collector_preview.html");
			File.WriteAllText(file, "<html><head><meta charset=\"utf-8\"><title>" + doc.Title + "</title></head><body><h1>" + doc.Title + "</h1>" + doc.Content + "</body></html>", System.Text.Encoding.UTF8);
			return new Uri(file).AbsoluteUri;
		}

		/// <summary>
		/// 以 XML-RPC 发布一篇文章
		/// </summary>
		public static PublishStatus PublishDocument(ColumnConfig config, CollectorSite site, NewsDocument doc)
		{
			if (doc == null)
				return PublishStatus.Fail;
			return Publisher.Publish(Publisher.Modules().First(), site, doc);
		}

		/// <summary>
		/// 顺序采集：此后栏目按关键词逐个采集
		/// </summary>
		public static void MakeOrder(Column column, CollectorSite site, NewsDocument doc)
		{
			if (column != null)
				column.Ordered = true;
		}
	}
}
