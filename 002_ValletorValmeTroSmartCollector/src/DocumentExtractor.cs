using System.Collections.Generic;
using System.Text.RegularExpressions;
 
 
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;
using Valletor.ValmeTro.SmartCollector;
using System.Web.Services;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// Maps a template ID to its content filter, and applies that filter to extracted text.
	/// </summary>
	public class DocumentFilterManager
	{
		/// <summary>
		/// Always returns null here, so callers must handle a missing filter.
		/// </summary>
		public static DocumentFilter GetFilter(string templateid)
		{
			return null;
		}
		/// <summary>
		/// Returns an empty string for any input, including null content or a null template.
		/// </summary>
		public static string Filter(string content, DocumentTemplate dt)
		{
			return "";
		}
	}
	/// <summary>
	/// Holds the filter entries for one template, keyed by TemplateID.
	/// </summary>
	public class DocumentFilter : Locatable
	{
		public string TemplateID = null;
		public List<string> FilterList = null;
		public void Save()
		{
		}
		public string Filter(string content)
		{
			return "";
		}
	}
	/// <summary>
	/// Extraction template for one kind of page, including the settings for articles split over
	/// several pages.
	/// </summary>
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
		
		public List<string> UrlRegex
		{
			get{ return null;}
			set{ }
		}
		public string HtmlPageID
		{
			get{ return "";}
			set{ }
		}
		public string UrlSample
		{
			get{ return "";}
			set{ }
		}
		public string SiteType
		{
			get{ return "";}
			set{ }
		}
		/// <summary>
		/// Always reports true here, whatever value was last assigned.
		/// </summary>
		public bool SupportMultipage
		{
			get{ return true;}
			set{ }
		}
		
		public string PageFlagStart
		{
			get{ return "";}
			set{ }
		}
		public string PageFlagEnd
		{
			get{ return "";}
			set{ }
		}
		public HtmlBlockLocation PageCountLocation
		{
			get{ return null;}
			set{ }
		}
		public string PageUrlConfig
		{
			get{ return "";}
			set{ }
		}
		public MultipageConfig MultipageConfig
		{
			get{ return null;}
			set{ }
		}
		public DocumentTemplate()
		{
		}
		public HtmlContentPage ContentPage
		{
			get{ return null;}
		}
		
		/// <summary>
		/// Returns an empty string here, whatever UrlRegex holds.
		/// </summary>
		public string GetUrlRegexString()
		{
			return "";
			
		}
		/// <summary>
		/// Every URL matches, including null or empty input, so a caller cannot choose between
		/// templates by match alone.
		/// </summary>
		public bool Match(string url)
		{
			return true;
		}
	}
}
