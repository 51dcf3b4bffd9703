using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 网站的采集设置：每栏目采集数与自定义采集
	/// </summary>
	public class CollectorSiteConfig
	{
		public int FullColumnLimit = 10;
		public List<CustomCollector> CustomCollectors = new List<CustomCollector>();
	}

	/// <summary>
	/// 自定义采集：一个栏目（频道）从指定入口地址采集
	/// </summary>
	public class CustomCollector
	{
		[XmlAttribute]
		public string ChannelID;
		[XmlAttribute]
		public string ChannelName;
		public string Url;

		public void SaveToConfig(CollectorSiteConfig config)
		{
			config.CustomCollectors.RemoveAll(c => c.ChannelID == ChannelID);
			config.CustomCollectors.Add(this);
		}

		public void Delete(CollectorSiteConfig config)
		{
			config.CustomCollectors.RemoveAll(c => c.ChannelID == ChannelID);
		}
	}

	/// <summary>
	/// 网站的博客系统（XML-RPC）：其分类即网站栏目
	/// </summary>
	public class CommunityCMS
	{
		private readonly CollectorSite site;

		public CommunityCMS(CollectorSite site)
		{
			this.site = site;
		}

		/// <summary>
		/// 取博客的分类（metaWeblog.getCategories），把尚未有的分类加为网站栏目
		/// </summary>
		public List<string> GetChannelsTree2(bool addColumns)
		{
			MetaWeblogClient client = new MetaWeblogClient { Url = site.BaseUriString, Proxy = site.Proxy };
			List<string> channels = new List<string>();
			foreach (object category in client.getCategories(site.BlogID, site.Username, site.Password))
			{
				System.Collections.IDictionary c = category as System.Collections.IDictionary;
				string name = c == null ? category.ToString() : (string)(c["title"] ?? c["description"]);
				channels.Add(name);
				if (addColumns && !site.Columns.Exists(x => x.Name == name))
					site.Columns.Add(new SiteColumn { Id = (c == null ? null : c["categoryId"] as string) ?? name, Name = name, Domain = site.Name });
			}
			return channels;
		}
	}
}
