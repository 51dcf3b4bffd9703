using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	public static class SiteKeywordsHelper
	{
		/// <summary>
		/// 各网站关键词的缓存：一串记录“域名,词1,词2,…,”
		/// </summary>
		public static string KeywordsFile
		{
			get { return Path.Combine(CollectorSetting.DataFolder, "sitekeywords.xml"); }
		}
	}

	public static class FileIOHelper
	{
		public static string ReadFile(string file)
		{
			return File.ReadAllText(file, Encoding.UTF8);
		}

		public static void WriteFile(string file, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllText(file, text, Encoding.UTF8);
		}
	}

	/// <summary>
	/// XML 序列化为文字
	/// </summary>
	public static class Serializer
	{
		public static string Serialize(object o)
		{
			StringWriter sw = new StringWriter();
			new System.Xml.Serialization.XmlSerializer(o.GetType()).Serialize(sw, o);
			return sw.ToString();
		}

		public static T Deserialize<T>(string text)
		{
			return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(new StringReader(text));
		}
	}

	public interface IContentGroup
	{
		string Name { get; }
	}

	/// <summary>
	/// 收藏的网站：采集器各网站的域名
	/// </summary>
	public class BookmarkContentGroup : IContentGroup
	{
		public string Name { get { return "采集网站"; } }

		public List<string> Bookmarks
		{
			get
			{
				List<string> domains = new List<string>();
				if (!Directory.Exists(CollectorSetting.SiteFolder))
					return domains;
				foreach (string file in Directory.GetFiles(CollectorSetting.SiteFolder, "*.xml"))
				{
					Uri uri;
					CollectorSite site = new CollectorSite(file);
					if (Uri.TryCreate(site.BaseUriString, UriKind.Absolute, out uri) && !domains.Contains(uri.Host))
						domains.Add(uri.Host);
				}
				return domains;
			}
		}
	}

	/// <summary>
	/// 采集器视图中的内容分组
	/// </summary>
	public class ContentHeterogeneousView
	{
		public List<IContentGroup> ContentGroups = new List<IContentGroup> { new BookmarkContentGroup() };
	}

	public class SharpToogetherService
	{
		public static readonly SharpToogetherService Instance = new SharpToogetherService();
		public readonly object CollectorView = new ContentHeterogeneousView();
	}

	/// <summary>
	/// 网站关键词面板的视图
	/// </summary>
	public class SiteKeywordsViewContent : AbstractViewContent, ITaskViewContent
	{
		private readonly IContent content;
		private SiteKeywordsControl control;

		public SiteKeywordsViewContent(IContent content)
		{
			this.content = content;
			TitleName = "网站关键词";
		}

		public override Control Control
		{
			get
			{
				if (control == null)
					control = new SiteKeywordsControl();
				return control;
			}
		}

		public IContent getContent()
		{
			return content;
		}
	}

	/// <summary>
	/// 打开关键词界面
	/// </summary>
	public class KeywordsCommand : ICSharpCode.Core.AbstractMenuCommand
	{
		protected virtual IContent CreateContent()
		{
			return new KeywordsContent();
		}

		public override void Run()
		{
			if (SmartCollectorPad.CheckDevice())
				Show(CreateContent());
		}

		public static void Show(IContent content)
		{
			WorkbenchSingleton.Workbench.ShowView((IViewContent)ContentBindingService.GetBinding(content).CreateContent(content));
		}
	}

	/// <summary>
	/// 打开网站关键词面板
	/// </summary>
	public class SiteKeywordsCommand : KeywordsCommand
	{
		protected override IContent CreateContent()
		{
			return new SitekeywordsContent();
		}
	}
}

namespace Valletor.ValmeTro.Wcf.Search
{
	/// <summary>
	/// 搜索结果：属性名到值
	/// </summary>
	public class SearchResult
	{
		public readonly Dictionary<string, string> Properties = new Dictionary<string, string>();

		public string GetPropertyValue(string name)
		{
			string value;
			return Properties.TryGetValue(name, out value) ? value : "";
		}
	}
}
