using System;
using System.Collections.Generic;
using System.IO;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Switch for dumping what the extractor gets and makes for the listed pages into files.
	/// </summary>
	public class HtmlPageDataExtractorDebug
	{
		static readonly HtmlPageDataExtractorDebug instance = new HtmlPageDataExtractorDebug();
		bool enableDebug;
		List<string> pageIDList = new List<string>();

		public static HtmlPageDataExtractorDebug Instance {
			get { return instance; }
		}

		public bool EnableDebug {
			get { return enableDebug; }
			set { enableDebug = value; }
		}

		public List<string> PageIDList {
			get { return pageIDList; }
		}

		public string NewFilename(string pageId)
		{
			return Path.Combine(Path.GetTempPath(), pageId + "_" + DateTime.Now.Ticks + ".txt");
		}
	}
}
