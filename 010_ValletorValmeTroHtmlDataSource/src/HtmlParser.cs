/*
 * Converts an HTML string, or an element's outer HTML, into an XmlDocument. HtmlAgilityPack writes
 * the parsed markup as XML text, and that text is then loaded.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using HtmlAgilityPack;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public class HtmlParser
	{
		HtmlElement htmlElement;
		
		string xmlContent;
		
		XmlDocument xmlDocument;
		
		public HtmlParser(HtmlElement htmlElement):this(htmlElement.OuterHtml)
		{
		}
		
		public HtmlParser(string html)
		{
			HtmlAgilityPack.HtmlDocument doc=new HtmlAgilityPack.HtmlDocument();
			
			doc.OptionReadEncoding=true;
			doc.OptionOutputAsXml=true;
			doc.LoadHtml(html);
			
			StringBuilder sb = new StringBuilder();
			StringWriter sw = new StringWriter(sb);
			doc.Save(sw);
			
			string docstring=sb.ToString();

			xmlDocument=new XmlDocument();
			
			// If the XML fails to load, every character from 0x00 to 0x1F, tabs and line breaks
			// included, becomes a space and loading is retried. A second failure propagates to the
			// caller.
			try{
			xmlDocument.LoadXml(docstring);
			}catch(XmlException)
			{
				for(byte i=0x0;i<=0x1f;i++)
				docstring=docstring.Replace((char)i,' ');
				
				xmlDocument.LoadXml(docstring);
			}
			
		}

		public XmlDocument XmlDocument
		{
			get { return xmlDocument; }
			set { xmlDocument = value; }
		}
		
		public string XmlContent
		{
			get { return xmlContent; }
			set { xmlContent = value; }
		}
		
		public HtmlElement HtmlElement
		{
			get { return htmlElement; }
			set { htmlElement = value; }
		}
	}
}
