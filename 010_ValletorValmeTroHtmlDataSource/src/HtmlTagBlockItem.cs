using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Tag-based field; it never yields values, so blocks using it add no rows from this item.
	/// </summary>
	public class HtmlTagBlockItem:HtmlBlockItem
	{
		string beginTag;
		string endTag;
		
		public string BeginTag
		{
			get { return beginTag; }
			set { beginTag = value; }
		}
		
		public string EndTag
		{
			get { return endTag; }
			set { endTag = value; }
		}
	
		
		public HtmlTagBlockItem()
		{
			beginTag="";
			endTag="";
		}
		
		public override List<string> GetFieldData(string blockContent, string xpathRoot,bool contentIsXml,ThreadContext context)
		{
			return new List<string>();
		}
	}
}
