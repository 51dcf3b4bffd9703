using System;
using System.IO;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 工作区中的网站（采集规则）：网站配置加上工作区的标识
	/// </summary>
	[XmlRoot("CollectorSite")]
	public class SiteConfig : CollectorSite
	{
		public Guid ID = Guid.NewGuid();
		public bool EnableBatch;

		public void SaveToDisk(string file, string metaType, string dir)
		{
			Directory.CreateDirectory(dir);
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, file + ".xml"), false, System.Text.Encoding.UTF8))
			{
				new XmlSerializer(typeof(SiteConfig)).Serialize(sw, this);
			}
		}

		public static SiteConfig Load(string path)
		{
			using (StreamReader sr = new StreamReader(path, System.Text.Encoding.UTF8))
			{
				return (SiteConfig)new XmlSerializer(typeof(SiteConfig)).Deserialize(sr);
			}
		}
	}
}
