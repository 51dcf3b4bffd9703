/*
 * Supplies DataReader content by fetching a URL's HTML through HttpService.
 */
using System;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource 
	
{	
	public class HttpDataReader:DataReader
	{
		public HttpDataReader()
		{	}
		public override string getContent(string url, string encoding)
		{	if ((encoding??"").Trim()=="") encoding=null;
		   return HttpService.GetHtml(url, encoding);
		}
	}
}
