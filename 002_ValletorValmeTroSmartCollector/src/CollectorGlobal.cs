using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 采集器全局：版本与栏目的默认配置（data/columndefault.xml）
	/// </summary>
	public class CollectorGlobal
	{
		private static readonly CollectorGlobal instance = new CollectorGlobal();
		private ColumnConfig columnConfigDefault;

		public static CollectorGlobal Instance()
		{
			return instance;
		}

		public string AppVersion
		{
			get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
		}

		public static string ColumnConfigDefaultFile
		{
			get { return Path.Combine(CollectorSetting.DataFolder, "columndefault.xml"); }
		}

		/// <summary>
		/// 重新读入栏目默认配置；没有文件时为空配置
		/// </summary>
		public void LoadColumnConfigDefault()
		{
			columnConfigDefault = new ColumnConfig();
			if (File.Exists(ColumnConfigDefaultFile))
			{
				using (StreamReader sr = new StreamReader(ColumnConfigDefaultFile, Encoding.UTF8))
				{
					columnConfigDefault = (ColumnConfig)new XmlSerializer(typeof(ColumnConfig)).Deserialize(sr);
				}
			}
		}

		/// <summary>
		/// 栏目的新配置：默认配置加上栏目名称与编号
		/// </summary>
		public ColumnConfig NewColumnConfig(SiteColumn column)
		{
			if (columnConfigDefault == null)
				LoadColumnConfigDefault();
			ColumnConfig config = columnConfigDefault.Clone();
			config.ColumnName = column.Name;
			config.ColumnID = column.Id;
			return config;
		}
	}
}
