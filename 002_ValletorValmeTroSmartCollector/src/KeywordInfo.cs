using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 一个关键词的数据：百度指数（词库热度）、谷歌结果数、定价与广告热度
	/// </summary>
	public class KeywordInfo
	{
		public string Keyword;
		public long BaiduIndex;
		public long GCount;
		public double MaxPrice;
		public double AdBiddingRatio;

		/// <summary>
		/// 结果数越多颜色越深
		/// </summary>
		public Color Color
		{
			get { return GCount > 1000000 ? Color.LightSalmon : GCount > 10000 ? Color.LightYellow : Color.White; }
		}

		/// <summary>
		/// 列表中各列（列名与值），顺序同列表的列
		/// </summary>
		public IEnumerable<KeyValuePair<string, string>> Attributes
		{
			get
			{
				yield return new KeyValuePair<string, string>("百度指数", BaiduIndex.ToString());
				yield return new KeyValuePair<string, string>("谷歌指数", GCount.ToString());
				yield return new KeyValuePair<string, string>("谷歌定价", MaxPrice.ToString("0.00"));
				yield return new KeyValuePair<string, string>("广告热度", AdBiddingRatio.ToString("0.00"));
			}
		}

		/// <summary>
		/// 搜索结果页（经 Webutil 的代理设置），其中的结果数与广告数
		/// </summary>
		public static string SearchUrl = "http://www.google.com/search?q=";

		public void Query()
		{
			BaiduIndex = DataDictFactory.Current.GetHot(Keyword);
			string html = Webutil.FindWebpage(SearchUrl + Webutil.UrlEncode(Keyword)).Text;
			Match count = Regex.Match(html, @"(?:About|约)\s*([\d,]+)");
			GCount = count.Success ? long.Parse(count.Groups[1].Value.Replace(",", "")) : 0;
			int ads = Regex.Matches(html, "class=\"[^\"]*\\bads?\\b").Count;
			int results = Math.Max(1, Regex.Matches(html, "<a\\b").Count);
			AdBiddingRatio = (double)ads / results;
			Match price = Regex.Match(html, @"(?:CPC|出价)[^\d]*([\d.]+)");
			MaxPrice = price.Success ? double.Parse(price.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) : 0;
		}
	}
}
