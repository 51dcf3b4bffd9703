/*
 * Extracts a field's values with XPath. The block content is loaded as XML or converted from HTML,
 * and xpathRoot selects one node per row. Each node yields one string, which is passed through the
 * inherited processors in list order.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public class HtmlXmlBlockItem:HtmlBlockItem
	{
		string xpath;
		
		XPathValueType valueType;
		
		public XPathValueType ValueType {
			get { return valueType; }
			set { valueType = value; }
		}
	
		
		List<string> backupXpath;
		
		public string Xpath
		{
			get { return xpath; }
			set { xpath = value; }
		}
		
		public List<string> BackupXpath {
			get { return backupXpath; }
			set { backupXpath = value; }
		}

		
		
		
		public HtmlXmlBlockItem()
		{
			xpath="";
			valueType=XPathValueType.Undefined;
			backupXpath=new List<string>();
		}
		
		public override List<string> GetFieldData(string blockContent,string xpathRoot,bool contentIsXml,ThreadContext context)
		{
			try
			{
				XmlNodeList nodelist=null;
				
				if(contentIsXml)
				{
					XmlDocument xdoc=new XmlDocument();
					
					///处理ps:&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;
					///或url带参数情况
					blockContent=blockContent.Replace("&","&amp;");
					
					xdoc.LoadXml(blockContent);
				
					nodelist=xdoc.SelectNodes(xpathRoot);
				}
				else
				{
					HtmlParser parser=new HtmlParser(blockContent);
					// HTML content is queried relative to the document's second child node.
					nodelist=parser.XmlDocument.ChildNodes[1].SelectNodes(xpathRoot);
				}
				
				
				List<string> resultList=new List<string>();
				
				for(int i=0;i<nodelist.Count;i++)
				{
				
					string temp="";
					
					// A system-value field takes a fixed placeholder for each node instead of
					// reading the node.
					if(IsSystemValue)
						temp = "system value";
					else
					temp=XmlDataService.GetXmlNodeValue(nodelist[i], Xpath,BackupXpath,ValueType,"");
					
					foreach(IStringProcessor processor in ProcessorList)
					{
						if(processor!=null)
						{
						 temp=processor.Process(temp,context.Parameters); 
						}
					}
					
					resultList.Add(temp);
				}
				

				return resultList;
				
			}catch(Exception ex)
			{
				// Any failure is logged and null is returned, so callers get null rather than an
				// empty list.
				LoggingService.Error("Parse data error.",ex);
				return null;
			}
		}
	}
}
