using System;
using System.Collections.Generic;
using System.Text;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.Utilities;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// The links of a block, one row each: by default "url" (made absolute against the page's URL)
	/// and "text". Its rows lead to the next level.
	/// </summary>
	public class HtmlUrlBlock : HtmlXmlBlock
	{
		public HtmlUrlBlock()
		{
			RootPath = "//a[@href]";
		}

		public override List<Dictionary<string, string>> GetData(ThreadContext context, string content, List<HtmlBlockItem> blockItems)
		{
			if (blockItems.Count == 0) {
				blockItems = new List<HtmlBlockItem>();
				blockItems.Add(new HtmlXmlBlockItem { Fieldname = "url", Xpath = "@href", ValueType = XPathValueType.Value });
				blockItems.Add(new HtmlXmlBlockItem { Fieldname = "text", Xpath = ".", ValueType = XPathValueType.InnerText });
			}
			List<Dictionary<string, string>> rows = base.GetData(context, content, blockItems);
			Uri baseUri;
			if (context != null && context.Parameters.Count > 0 && Uri.TryCreate(context.Parameters[0], UriKind.Absolute, out baseUri)) {
				foreach (Dictionary<string, string> row in rows) {
					Uri uri;
					if (row.ContainsKey("url") && Uri.TryCreate(baseUri, row["url"], out uri))
						row["url"] = uri.ToString();
				}
			}
			return rows;
		}

		public override HtmlBlock CloneBlock()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(XmlSerializationHelper.SerializeObject(this));
			return XmlSerializationHelper.DeserializeObject<HtmlUrlBlock>(sb);
		}
	}
}
