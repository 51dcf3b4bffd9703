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

		public void SaveXml(string file)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			using (StreamWriter sw = new StreamWriter(file, false, System.Text.Encoding.UTF8))
			{
				new XmlSerializer(typeof(CollectorSite)).Serialize(sw, this);
			}
		}

		public ColumnConfig GetColumnConfigByName(string name)
		{
			SiteColumn column = Columns.Find(c => c.Name == name);
			return column == null ? null : column.LoadConfig(this);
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
		/// 发布本栏目尚未发布的全部文章
		/// </summary>
		public void PublishMe()
		{
			Publisher.PublishColumn(this, int.MaxValue);
		}
	}
}
