using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 采集网站：发布地址（XML-RPC）、账号、代理和栏目列表，存为 SiteFolder 下的 XML 文件。
	/// </summary>
	public class CollectorSite
	{
		public string Name;
		public string SiteName;
		/// <summary>
		/// 网站的 XML-RPC（MetaWeblog）发布地址
		/// </summary>
		public string BaseUriString;
		public string BlogID = "1";
		public string Username;
		public string Password;
		/// <summary>
		/// 代理地址（如 127.0.0.1:8080），空为直连；采集和发布都经过它
		/// </summary>
		public string UseProxy;
		public string Encoding = "UTF-8";
		public string Keywords;
		/// <summary>
		/// cookie 与网站参数，形如 a=1;artcount[0]=5
		/// </summary>
		public string Cookie;
		public List<SiteColumn> Columns = new List<SiteColumn>();
		public CollectorSiteConfig Config = new CollectorSiteConfig();
		/// <summary>
		/// 列表规则（采集测试）
		/// </summary>
		public List<CollectorItem> ListRules = new List<CollectorItem>();

		public CollectorSite()
		{
		}

		public CollectorSite(string file)
		{
			LoadXml(file);
		}

		[XmlIgnore]
		public Dictionary<string, string> Cookies
		{
			get
			{
				var dict = new Dictionary<string, string>();
				if (!string.IsNullOrEmpty(Cookie))
				{
					foreach (string pair in Cookie.Split(';'))
					{
						int i = pair.IndexOf('=');
						if (i > 0)
							dict[pair.Substring(0, i).Trim()] = pair.Substring(i + 1).Trim();
					}
				}
				return dict;
			}
		}

		[XmlIgnore]
		public IWebProxy Proxy
		{
			get { return string.IsNullOrEmpty(UseProxy) ? null : new WebProxy(UseProxy); }
		}

		public void LoadXml(string file)
		{
			CollectorSite site;
			using (StreamReader sr = new StreamReader(file, System.Text.Encoding.UTF8))
			{
				site = (CollectorSite)new XmlSerializer(typeof(CollectorSite)).Deserialize(sr);
			}
			foreach (var field in typeof(CollectorSite).GetFields())
			{
				field.SetValue(this, field.GetValue(site));
			}
			foreach (SiteColumn column in Columns)
			{
				column.Domain = column.Domain ?? Name;
			}
		}

		public ColumnConfig GetColumnConfigByName(string name)
		{
			SiteColumn column = Columns.Find(c => c.Name == name);
			return column == null ? null : column.LoadConfig(this) ?? CollectorGlobal.Instance().NewColumnConfig(column);
		}

		/// <summary>
		/// 网站各栏目的采集配置（没有配置文件的栏目用默认配置）
		/// </summary>
		[XmlIgnore]
		public List<ColumnConfig> SystemColumnConfigs
		{
			get { return Columns.ConvertAll(c => GetColumnConfigByName(c.Name)); }
		}

		[XmlIgnore]
		public IEnumerable<CommunityCMS> CMSs
		{
			get { return string.IsNullOrEmpty(BaseUriString) ? new CommunityCMS[0] : new[] { new CommunityCMS(this) }; }
		}

		[XmlIgnore]
		public List<CustomCollector> CustomCollectors = new List<CustomCollector>();

		public List<CustomCollector> LoadCustomCollectors()
		{
			return new List<CustomCollector>(Config.CustomCollectors);
		}

		/// <summary>
		/// 栏目 channelId 改从自定义采集的入口采集
		/// </summary>
		public void RenewCustom(CustomCollector cc, string channelId)
		{
			SiteColumn column = Columns.Find(c => c.Id == channelId);
			if (column == null)
				Columns.Add(column = new SiteColumn { Id = channelId, Name = cc.ChannelName, Domain = Name });
			ColumnConfig config = GetColumnConfigByName(column.Name);
			config.EntryUrl = cc.Url;
			config.CustomCollectorList = new List<string> { cc.ChannelID };
			column.SaveConfig(config);
		}

		public void RemoveCustom(string channelId)
		{
			SiteColumn column = Columns.Find(c => c.Id == channelId);
			ColumnConfig config = column == null ? null : column.LoadConfig(this);
			if (config != null && config.CustomCollectorList != null && config.CustomCollectorList.Remove(channelId))
				column.SaveConfig(config);
		}

		/// <summary>
		/// 网站信息：发布服务器
		/// </summary>
		[XmlIgnore]
		public CollectorSite Info
		{
			get { return this; }
		}

		[XmlIgnore]
		public string Server
		{
			get { return BaseUriString; }
		}
	}

	/// <summary>
	/// 网站的一个栏目；其采集配置（ColumnConfig）存在 ConfigLocation 文件中。
	/// </summary>
	public class SiteColumn
	{
		[XmlAttribute]
		public string Id;
		[XmlAttribute]
		public string Name;
		/// <summary>
		/// 所属网站名
		/// </summary>
		[XmlAttribute]
		public string Domain;
		public string ConfigLocation;

		[XmlIgnore]
		public SiteColumn Page
		{
			get { return this; }
		}

		public ColumnConfig LoadConfig(CollectorSite site)
		{
			if (string.IsNullOrEmpty(ConfigLocation) || !File.Exists(ConfigLocation))
				return null;
			ColumnConfig config;
			using (StreamReader sr = new StreamReader(ConfigLocation, System.Text.Encoding.UTF8))
			{
				config = (ColumnConfig)new XmlSerializer(typeof(ColumnConfig)).Deserialize(sr);
			}
			config.CollectorSite = site;
			config.ColumnID = config.ColumnID ?? Id;
			return config;
		}

		/// <summary>
		/// 只知编号时，从网站文件夹中找出这个栏目
		/// </summary>
		public SiteColumn Resolve()
		{
			return Domain != null ? this : CollectorSetting.CollectionSchemes.Find(c => c.Id == Id) ?? this;
		}

		/// <summary>
		/// 立即在后台采集本栏目（自动采集引擎）
		/// </summary>
		public void ExecExpression()
		{
			TaskManager.Instance.Run(new List<SiteColumn> { Resolve() });
		}

		public void SaveConfig(ColumnConfig config)
		{
			if (string.IsNullOrEmpty(ConfigLocation))
				ConfigLocation = Path.Combine(CollectorSetting.SiteFolder, "column_" + Id + ".config");
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ConfigLocation)));
			using (StreamWriter sw = new StreamWriter(ConfigLocation, false, System.Text.Encoding.UTF8))
			{
				new XmlSerializer(typeof(ColumnConfig)).Serialize(sw, config);
			}
		}

		/// <summary>
		/// 发布本栏目尚未发布的全部文章
		/// </summary>
		public void PublishMe()
		{
			Publisher.PublishColumn(this, int.MaxValue);
		}
	}
}
