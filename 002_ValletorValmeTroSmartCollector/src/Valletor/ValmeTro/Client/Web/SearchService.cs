// Stands in for the vendor's search web service (Valletor.ValmeTro.Client.Web.SearchService), whose
// endpoint is not known: it does the same work locally, reading a site's keywords from the meta
// keywords of its home page (fetched through the Webutil.Proxy setting).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Valletor.ValmeTro.SmartCollector;
using Valletor.ValmeTro.Wcf.Search;

namespace Valletor.ValmeTro.Client.Web
{
	public class SearchService
	{
		/// <summary>
		/// 每个关键词一条结果，关键词在属性 Abstract 中
		/// </summary>
		public List<SearchResult> GetKeyWordsByDomain(string domain)
		{
			List<SearchResult> results = new List<SearchResult>();
			string html = Webutil.FindWebpage("http://" + domain + "/").Text;
			Match meta = Regex.Match(html, "<meta[^>]*name=[\"']?keywords[\"']?[^>]*content=[\"']([^\"']*)", RegexOptions.IgnoreCase);
			if (!meta.Success)
				return results;
			foreach (string keyword in meta.Groups[1].Value.Split(new char[] { ',', '，', ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
			{
				SearchResult result = new SearchResult();
				result.Properties["Abstract"] = keyword.Trim();
				results.Add(result);
			}
			return results;
		}
	}
}
