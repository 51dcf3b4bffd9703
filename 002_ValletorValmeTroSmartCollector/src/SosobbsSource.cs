using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using HtmlAgilityPack;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// News source that takes entry links from fetched HTML.
	/// </summary>
	public class SosoBBSSource : NewsSource
	{
		static int failedCounter;

		/// <summary>
		/// Reports 0 regardless of the stored counter.
		/// </summary>
		public static int FailedCounter
		{
			get
			{
				return 0;
			}
		}
		public string GetContent(string url)
		{
			return "";
		}

		public string ID
		{
			get { return ""; }
		}

		public List<UrlItem> Extract(string html)
		{
			return null;
		}

		/// <summary>
		/// Returns null for any tag or limit, not an empty list.
		/// </summary>
		public List<UrlItem> GetEntryList(string tag, int limitCount)
		{
			return null;
		}
		
	}
	
}
