using System.Collections.Generic;
using System.Xml.Serialization;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Tag-based field: its values are the texts between BeginTag and EndTag.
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
		
		/// <summary>
		/// Every text between a BeginTag and the next EndTag, in order, each passed through
		/// ProcessorList.
		/// </summary>
		public override List<string> GetFieldData(string blockContent, string xpathRoot,bool contentIsXml,ThreadContext context)
		{
			List<string> values = new List<string>();
			if(string.IsNullOrEmpty(endTag))
				return values;
			int pos = 0;
			int start;
			while((start = blockContent.IndexOf(beginTag, pos)) >= 0)
			{
				start += beginTag.Length;
				int end = blockContent.IndexOf(endTag, start);
				if(end < 0)
					break;
				string value = blockContent.Substring(start, end - start);
				foreach(IStringProcessor processor in ProcessorList)
				{
					if(processor != null)
						value = processor.Process(value, context.Parameters);
				}
				values.Add(value);
				pos = end + endTag.Length;
			}
			return values;
		}
	}
}
