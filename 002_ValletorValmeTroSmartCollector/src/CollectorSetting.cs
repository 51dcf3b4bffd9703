using System;
using System.Collections.Generic;
using System.IO;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 采集器的目录设置：网站配置、栏目页面和本地文章所在的文件夹。
	/// </summary>
	public static class CollectorSetting
	{
		public static string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

		public static string SiteFolder
		{
			get { return Path.Combine(DataFolder, "sites"); }
		}

		public static string Column
		{
			get { return Path.Combine(DataFolder, "columns"); }
		}

		public static string DocumentFolder
		{
			get { return Path.Combine(DataFolder, "documents"); }
		}

		/// <summary>
		/// 当前在发布的网站名
		/// </summary>
		public static string WorkingCollector;

		/// <summary>
		/// 网站文件夹中全部网站的栏目
		/// </summary>
		public static List<SiteColumn> CollectionSchemes
		{
			get
			{
				var list = new List<SiteColumn>();
				if (!Directory.Exists(SiteFolder))
					return list;
				foreach (string file in Directory.GetFiles(SiteFolder, "*.xml"))
				{
					list.AddRange(new CollectorSite(file).Columns);
				}
				return list;
			}
		}
	}
}
