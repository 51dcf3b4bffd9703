using System;
using System.IO;
using System.Text;
using System.Web;
using ICSharpCode.SharpDevelop.BrowserDisplayBinding;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 起始页：网站文件夹中的网站与栏目，以及它们的操作链接
	/// </summary>
	public partial class StartPageScheme
	{
		void RefreshView(HtmlViewPane pane)
		{
			RecordsForm.NeedReload = false;
			StringBuilder sb = new StringBuilder();
			sb.Append("<html><head><meta charset=\"utf-8\"><title>起始页</title></head><body><h1>智能采集器</h1>");
			// 设备未登记时只显示提示，不给采集与发布的链接
			if (!SmartCollectorPad.IsDeviceRegistered())
				sb.Append("<p>请先在“打开采集器”中登记设备ID。</p>");
			else if (Directory.Exists(CollectorSetting.SiteFolder))
			{
				foreach (string file in Directory.GetFiles(CollectorSetting.SiteFolder, "*.xml"))
				{
					CollectorSite site = new CollectorSite(file);
					string name = Path.GetFileNameWithoutExtension(file);
					string fileName = Path.GetFileName(file);
					sb.AppendFormat("<h2>{0}</h2><p><a href=\"interface://site/edit/{1}\">编辑</a> <a href=\"get://site/columns/{1}\">栏目</a> "
					                + "<a href=\"interface://site/column/{2}\">发布分组</a> <a href=\"publish://group/{3}\">全部发布</a> "
					                + "<a href=\"action://site/publish/{2}\">按数量发布</a> <a href=\"action://site/prepare/{2}\">整理专题</a></p><ul>",
					                HttpUtility.HtmlEncode(site.Name), name, fileName, HttpUtility.UrlEncode(site.Name));
					foreach (SiteColumn column in site.Columns)
					{
						sb.AppendFormat("<li>{0} <a href=\"expression://column/{1}\">采集</a> <a href=\"third://refetch/{1}\">重新采集</a> <a href=\"publish://column/{1}\">发布</a></li>",
						                HttpUtility.HtmlEncode(column.Name), HttpUtility.UrlEncode(column.Id));
					}
					sb.Append("</ul>");
				}
			}
			sb.Append("<p><a href=\"reload://reload/\">刷新</a></p></body></html>");
			pane.WebBrowser.DocumentText = sb.ToString();
		}

		/// <summary>
		/// edit：编辑网站文件；output：显示文字
		/// </summary>
		void PopupMdi(string kind, string value)
		{
			if (kind == "edit")
			{
				SiteConfig site = SiteConfig.Load(value);
				using (SiteConfigForm form = new SiteConfigForm(site))
				{
					if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						form.SiteConfig.SaveToDisk(Path.GetFileNameWithoutExtension(value), "m_site", Path.GetDirectoryName(value));
				}
			}
			else
			{
				TextboxForm.ShowText(value, kind);
			}
		}
	}

	/// <summary>
	/// 文章记录：起始页的刷新链接要求重新载入
	/// </summary>
	public static class RecordsForm
	{
		public static bool NeedReload;
	}

	/// <summary>
	/// 分组（网站）：采集其全部栏目
	/// </summary>
	public static class Group
	{
		public static void ExecExpression(string id)
		{
			CollectorSite site = Publisher.FindSite(id);
			if (site == null)
				return;
			foreach (SiteColumn column in site.Columns)
				column.ExecExpression();
		}
	}

	/// <summary>
	/// 按名称归组的链接：class 为 name 的元素（以其 id 为组名）中的链接文字（text 为 true）或地址
	/// </summary>
	public class CollectMapping
	{
		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> GetMappingLink(string html, string name, bool? text)
		{
			var map = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
			var doc = new HtmlAgilityPack.HtmlDocument();
			doc.LoadHtml(html);
			var groups = doc.DocumentNode.SelectNodes("//*[@class='" + name + "' and @id]");
			if (groups == null)
				return map;
			foreach (var group in groups)
			{
				var links = new System.Collections.Generic.List<string>();
				var anchors = group.SelectNodes(".//a[@href]");
				if (anchors != null)
				{
					foreach (var a in anchors)
						links.Add(text == true ? HttpUtility.HtmlDecode(a.InnerText.Trim()) : a.GetAttributeValue("href", ""));
				}
				map[group.GetAttributeValue("id", "")] = links;
			}
			return map;
		}
	}

	/// <summary>
	/// 栏目的专题（标题与来源地址），存在 Column 文件夹的 &lt;栏目编号&gt;.topics 中，每行“标题|地址”
	/// </summary>
	public class SiteColumnTopics
	{
		public string ColumnId;

		string FileName
		{
			get { return Path.Combine(CollectorSetting.Column, ColumnId + ".topics"); }
		}

		public void DeleteColumn()
		{
			if (File.Exists(FileName))
				File.Delete(FileName);
		}

		public void AddKeyTopic(string title, string refer)
		{
			Directory.CreateDirectory(CollectorSetting.Column);
			File.AppendAllText(FileName, title + "|" + refer + Environment.NewLine, Encoding.UTF8);
		}
	}

	public static class XmlRpc
	{
		public class JsonObject : System.Collections.Generic.Dictionary<string, object>
		{
		}

		public static class JsonEx
		{
			public static string Serialize(object o)
			{
				return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(o);
			}
		}
	}
}
