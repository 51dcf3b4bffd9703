/*
 * Base class for one field of an HTML block. It holds the field's name, key flag, filter and
 * system-value settings. It also turns the serializable list of processor texts into processor
 * objects, which subclasses apply to each value that GetFieldData extracts.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;
using ICSharpCode.Core;


namespace Valletor.ValmeTro.HtmlDataSource
{
	public abstract class HtmlBlockItem
	{
		string fieldname;
		string filter;
		bool isSystemValue;
		string systemValueName;
		
		/// <summary>
		/// Subclasses extract this field's values from blockContent, one entry per match; context
		/// supplies the parameters handed to each processor.
		/// </summary>
		public abstract List<string> GetFieldData(string blockContent,string xpathRoot,bool contentIsXml,ThreadContext context);
		
		
		List<string> processorTextList;
		List<IStringProcessor> processorList;
		bool isKey;
		
		public HtmlBlockItem()
		{
			isKey=false;
			fieldname="";
			filter="";
			processorTextList=new List<string>();
		}
		
		public string Fieldname
		{
			get { return fieldname; }
			set { fieldname = value; }
		}
		
		public string Filter{
			get { return filter; }
			set { filter = value; }
		}
		
		public bool IsKey
		{
			get { return isKey; }
			set { isKey = value; }
		}
		
		public List<string> ProcessorTextList
		{
			get { return processorTextList; }
			set { processorTextList = value; }
		}
		
		public bool IsSystemValue {
			get { return isSystemValue; }
			set { isSystemValue = value; }
		}
		
		public string SystemValueName {
			get { return systemValueName; }
			set { systemValueName = value; }
		}
		
		/// <summary>
		/// Kept out of XML serialization, so only ProcessorTextList is stored; the getter builds
		/// this list on first read.
		/// </summary>
		[XmlIgnore]
		public List<IStringProcessor> ProcessorList
		{
			get{
				// The list is built once and cached, so later edits to ProcessorTextList are not
				// seen unless ProcessorList is first set to null. Texts the factory maps to null
				// are dropped, so this list can be shorter than ProcessorTextList.
				if(processorList==null)
				{
					processorList=new List<IStringProcessor>();
					IStringProcessor processor;
					foreach(string processorItemContent in  ProcessorTextList)
					{
						processor=StringProcesserFactory.Instance.GetProcessorByContent(processorItemContent);
						if(processor!=null)
						{
							processorList.Add(processor);
						}
					}
				}
				return processorList;
			}
			set{ processorList=value;}
		}
	}
}
