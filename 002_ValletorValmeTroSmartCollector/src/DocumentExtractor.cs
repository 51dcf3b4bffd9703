/*
 * Defines per-template content filters and the URL-matching templates they belong to.
 * DocumentFilterManager looks up a DocumentFilter in the cache by template ID and applies it,
 * returning content unchanged when there is no template or filter. DocumentTemplate holds a site's
 * parsing and multipage settings, fetches its content page from the cache by HtmlPageID, and
 * decides by its regex list whether a URL belongs to it.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
 
 
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;
using Valletor.ValmeTro.SmartCollector;
using Valletor.SharpShooter.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	public class DocumentFilterManager
	{
		public static DocumentFilter GetFilter(string templateid)
		{
			// Linear scan over all cached filters; returns the first whose TemplateID equals
			// templateid, or null when none does.
			return CacheManager<DocumentFilter>.Instance.GetAll().Find(f => f.TemplateID == templateid);
		}
		/// <summary>
		/// 用模板的过滤器过滤内容；模板没有过滤器时内容不变
		/// </summary>
		public static string Filter(string content, DocumentTemplate dt)
		{
			DocumentFilter filter = dt == null ? null : GetFilter(dt.ID);
			return filter == null ? content : filter.Filter(content);
		}
	}
	public class DocumentFilter : Locatable
	{
		public string TemplateID = null;
		public List<string> FilterList = null;
		public void Save()
		{
			// Writes to the same cache that GetFilter reads from.
			CacheManager<DocumentFilter>.Instance.Save(this);
		}
		/// <summary>
		/// 去掉内容中 FilterList 列出的片段
		/// </summary>
		public string Filter(string content)
		{
			if (content == null || FilterList == null)
				return content;
			// Fragments are removed in list order, so each later fragment works on text already
			// changed by earlier ones. Empty entries are skipped because string.Replace throws on
			// an empty old value.
			foreach (string fragment in FilterList)
			{
				if (!string.IsNullOrEmpty(fragment))
					content = content.Replace(fragment, "");
			}
			return content;
		}
	}
	public class DocumentTemplate : Locatable
	{
		public bool CustomAgent;
		public string Agent;
		List<string> urlregex;
		string htmlpageid;
		string urlsample;
		string sitetype;
		bool supportmultipage;
		string pageflagstart;
		string pageflagend;
		string pageurlconfig;
		
		MultipageConfig mpconfig;
		HtmlBlockLocation pagecountlocation;
		
		public List<string> UrlRegex
		{
			get{ return urlregex;}
			set{ urlregex = value;}
		}
		public string HtmlPageID
		{
			get{ return htmlpageid;}
			set{ htmlpageid = value;}
		}
		public string UrlSample
		{
			get{ return urlsample;}
			set{ urlsample = value;}
		}
		public string SiteType
		{
			get{ return sitetype;}
			set{ sitetype = value;}
		}
		public bool SupportMultipage
		{
			get{ return supportmultipage;}
			set{ supportmultipage = value;}
		}
		
		public string PageFlagStart
		{
			get{ return pageflagstart;}
			set{ pageflagstart = value;}
		}
		public string PageFlagEnd
		{
			get{ return pageflagend;}
			set{ pageflagend = value;}
		}
		public HtmlBlockLocation PageCountLocation
		{
			get{ return pagecountlocation;}
			set{ pagecountlocation = value;}
		}
		public string PageUrlConfig
		{
			get{ return pageurlconfig;}
			set{ pageurlconfig = value;}
		}
		public MultipageConfig MultipageConfig
		{
			get{ return mpconfig;}
			set{ mpconfig = value;}
		}
		public DocumentTemplate()
		{
		}
		public HtmlContentPage ContentPage
		{
			// Looked up in the cache on every read by htmlpageid rather than held in a field.
			get{ return CacheManager<HtmlContentPage>.Instance.GetItem(htmlpageid);}
		}
		
		public string GetUrlRegexString()
		{
			// One pattern per line joined with CRLF; an empty string when there is no list.
			return urlregex == null ? "" : string.Join("\r\n", urlregex.ToArray());
		}
		public bool Match(string url)
		{
			if (urlregex == null)
				return false;
			foreach (string regex in urlregex)
			{
				if (!string.IsNullOrEmpty(regex) && Regex.IsMatch(url, regex, RegexOptions.IgnoreCase))
					return true;
			}
			return false;
		}
	}
}
