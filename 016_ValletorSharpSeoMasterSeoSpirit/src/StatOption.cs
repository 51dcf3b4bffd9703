/*
 * Holds one shared instance that builds the HTML for the site comparison (PK) panel and exposes
 * query toggles kept in PropertyService. GetHtmlTemplate joins the header, three tables and a
 * closing block into one string. Each table is assembled with AddLine, which groups cells into
 * rows by flipping a ref flag. Cells carry textValue attributes and ${name} placeholders that
 * these builders leave in place; table ids get the caller's id as prefix. Each toggle reads a key
 * made from PREFIX plus a name, defaulting to true, and Save persists the values.
 */
using System.Linq;
using System.Windows.Forms;
using System;
using HtmlDocument = System.Windows.Forms.HtmlDocument;
using System.Drawing;
using System.Web;
using System.Text;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using Valletor.ValmeTro.HtmlDataSource;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpShooter.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// 全局配置。
	/// </summary>
	public class StatOption
	{
		/// <summary>
		/// Every toggle key starts with this text; changing it makes values stored under the old
		/// keys unreadable here.
		/// </summary>
		private const string PREFIX = "StatOption_综合查询_";
		/// <summary>
		/// Created when the class is first used; Instance always returns this same object.
		/// </summary>
		private static StatOption instance = new StatOption();

		public static StatOption Instance
		{
			get
			{
				return instance;
			}
		}

		public string GetPKHeader()
		{
			// Opens an outer 1024-wide table and a nested 944-wide table, and ends inside an open
			// row of a table within a span; GetPKDiv closes these tags.
			return @"<table width=""1024"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"" style=""margin-bottom:20px;border-left: 1px solid #a8c4ec; border-right: 1px solid #a8c4ec;"">
              <tr>
                <td height=""46"">
                  <table width=""100%"" border=""0"" cellspacing=""0"" cellpadding=""0"">
                    <tr>
                      <td width = ""50%"" height=""46"">
                        <h1 style=""color:brown;margin-left:15px;font-size:12pt"">PK</h1>
                      </td>
                    </tr>
                  </table>
                </td>
              </tr>
              <tr>
                <td>
                  <table width=""944"" border=""0"" cellspacing=""0"" cellpadding=""0"" style=""margin:0 auto; margin-bottom:20px;"">
                    <tr>
                      <td><span style = 'text-align:center;width:100%;'> <table style = 'text-align:center'><tr>";
		}

		/// <summary>
		/// Closes every tag GetPKHeader left open. The ${id} and ${sid} replacements only take
		/// effect if those placeholders appear in the literal, and si must not be null because ID
		/// is read before the fallback applies.
		/// </summary>
		public string GetPKDiv(string id,SiteInfo si)
		{
			return @"</tr></table></span>
                      </td>
                    </tr>
                  </table>
                </td>
              </tr>
              
            </table>".Replace("${id}", id).Replace("${sid}", si.ID ?? "null");
		}

		/// <summary>
		/// With line1 true it opens a row of the given height and appends the content; with it
		/// false it appends the content and closes the row. Example from true: calls A, B, C give
		/// "&lt;tr height='28'&gt;A", "B&lt;/tr&gt;", "&lt;tr height='28'&gt;C", and C's row stays
		/// open until a following call.
		/// </summary>
		private void AddLine(StringBuilder sb, ref bool line1, string content, int height)
		{
			if (line1)
			{
				sb.Append("<tr height='" + height + "'>");
			}
			sb.Append(content);
			if (!line1)
			{
				sb.Append("</tr>");
			}
			line1 = !line1;

		}
		private void AddLine(StringBuilder sb, ref bool line1, string content)
		{
			// Default row height is 28.
			AddLine(sb, ref line1, content, 28);
		}

		private void AddLineBar(StringBuilder sb)
		{
			// Spacer row of 15 pixels across four columns; it is written directly and leaves line1
			// unchanged.
			sb.Append("<tr><td height='15' colspan='4'></td></tr>");
		}

		private void AddLine(StringBuilder sb, ref bool line1, string content, bool blod)
		{
			// blod true wraps the content in b tags before it is placed.
			content = (blod ? "<b>" : "") + content + (blod ? "</b>" : "");
			AddLine(sb, ref line1, content);
		}

		/// <summary>
		/// The order matters: header, three tables, then the closing block, so the nested tags open
		/// and close in sequence. The PK block is built for the window's current site, whatever site
		/// that is at call time.
		/// </summary>
		public string GetHtmlTemplate(string id)
		{
			return GetPKHeader() + GetSiteAndLinkTable(id) + GetRankTable(id) + GetOtherTable(id) + GetPKDiv(id, Program.MainForm.CurrentSite);
		}

		public string GetSiteAndLinkTable(string id)
		{
			StringBuilder sb = new StringBuilder();

			// Example: id "pk1" gives table id "pk1_tableSiteAndLink".
			sb.AppendFormat("<table width='100%' style='background-color:white' id='{0}_tableSiteAndLink'>", id);
			bool line1 = true;

			// This literal closes its own row and opens a PkSiteItem row, so row structure here
			// comes partly from the strings, not only from AddLine's pairing.
			AddLine(sb, ref line1, "<td textValue='PkSiteRowItem' align='center' colspan='4' style='font-size:16px;width:25%'><a textValue='SiteName' textHref='href' href='SiteName' target='_blank' style='text-decoration: none; color: blue; width:200px;white-space:nowrap;text-overflow:ellipsis;overflow:hidden;'>${SiteName}</a><span style='font-weight:bold;font-size:16px; margin-left:8px;' textValue='SiteRank'><193</b></td></tr><tr textValue='PkSiteItem'>", true);
			AddLineBar(sb);
			AddLine(sb, ref line1, "<td align='center' colspan='4' style='font-size:16px'><span textValue='Icon'>&nbsp;</span><span  style='color:blue;margin-left:8px ' textValue='ICP'>无备案</span><span style='font-weight:bold;font-size:16px; margin-left:8px;' textValue='MeasureRank'><193 </span><span style='margin-left:15px' textValue='Key'>${Key}</span></td></tr><tr height='24'><td align='center' colspan='4'><span style='font-size:16px' textValue='SiteDetail'>本分检测时间为2010-1-1</span></td></tr>", true);
			AddLineBar(sb);

			sb.Append("</table>");
			return sb.ToString();
		}

		public string GetRankTable(string id)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("<table width='100%' style='background-color:white' id='{0}_tableRank'>", id);
			bool line1 = true;

			AddLine(sb, ref line1, "<td height='25' colspan='4' align='center' style='font-size:14px;'><b style='color: red'>◎权重指标</b></td>", true);

			// src is filled with an empty string, so the image starts with no source.
			AddLine(sb, ref line1, string.Format("<td align='center' colspan='4'><img textValue='SiteWeightImageSrc' src='{0}' /></td>", ""));

			// "6/10" fills {0} and "color:red" fills {1} in the style.
			AddLine(sb, ref line1, string.Format("<td height='25' align='center'  textValue='SiteWeight'style='font-size:14px;{1}'><b>{0} </b></td>", "6/10", "color:red"));

			// Restarts pairing so the five metric rows pair as Baidu with Google and Sogou with
			// Alexa, with AlexaCn opening a last row.
			line1 = true;

			AddLine(sb, ref line1, "<td align='center' textValue='BaiduRow' width='25%' height='25' style='font-size:14px;background-color:#f0f8ff;'><b>百度权重</b></td><td width='25%' align='left' textValue='Baidu' nowrap='nowrap' style='height:16px;background-color:#f0f8ff;'>${百度权重}</td>");
			AddLine(sb, ref line1, "<td align='center' textValue='GoogleRow' width='25%' height='25' style='font-size:14px;background-color:white;'><b>谷歌PR</b></td><td width='25%' align='left' textValue='Google' nowrap='nowrap' style='height:16px;background-color:white;'>${谷歌PR}</td>");
			AddLine(sb, ref line1, "<td align='center' textValue='SogouRow'  width='25%' height='25' style='font-size:14px;background-color:#f0f8ff;'><b>搜狗权重</b></td><td width='25%' align='left' textValue='Sogou' nowrap='nowrap' style='height:16px;background-color:#f0f8ff;'>${搜狗权重}</td>");
			AddLine(sb, ref line1, "<td align='center' textValue='AlexaRow'  width='25%' height='25' style='font-size:14px;background-color:white;'><b>Alexa世界排名</b></td><td width='25%' align='left' textValue='Alexa'  nowrap='nowrap' style='height:16px;background-color:white;'>${Alexa世界排名}</td>");
			AddLine(sb, ref line1, "<td align='center' textValue='AlexaCnRow'  width='25%' height='25' style='font-size:14px;background-color:white;'><b>Alexa中国排名</b></td><td width='25%' align='left' textValue='AlexaCn'  nowrap='nowrap' style='height:16px;background-color:white;'>${Alexa中国排名}</td>");
			AddLineBar(sb);
			sb.Append("</table>");
			return sb.ToString();
		}

		public string GetOtherTable(string id)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("<table width='100%' style='background-color:white' id='{0}_tableOther'>", id);
			bool line1 = true;
			// Six calls from true pair up evenly: header with snapshot, ICP with speed, MozRank
			// with HTTP state, so each row is closed by AddLine.
			AddLine(sb, ref line1, "<td height='25' colspan='4' align='center'  style='font-size:14px;'><b style='color: red'>◎其他指标</b></td>", true);

			AddLine(sb, ref line1, "<td align='center' textValue='BaiduSnapShotRow' width='25%' height='25' style='font-size:14px;background-color:#f0f8ff;'><b>百度快照</b></td><td width='25%' align='left' textValue='BaiduSnapShot' nowrap='nowrap' style='height:16px;background-color:#f0f8ff;'>2010-1-1</td>");
			AddLine(sb, ref line1, "<td align='center' textValue='ICPRow'  width='25%' height='25' style='font-size:14px;background-color:white;'><b>ICP备案</b></td><td width='25%' height='16' align='left' textValue='ICP'  nowrap='nowrap' style='background-color:white;'>${ICP备案}</td>");
			AddLine(sb, ref line1, "<td align='center' textValue='SpeedRow' width='25%' height='25' style='font-size:14px;background-color:#f0f8ff;'><b>访问速度</b></td><td width='25%' align='left' textValue='Speed' nowrap='nowrap' style='height:16px;background-color:#f0f8ff;'>${访问速度}</td>");
			AddLine(sb, ref line1, "<td align='center' textValue='MozRankRow'  width='25%' height='25' style='font-size:14px;background-color:white;'><b>MozRank</b></td><td width='25%' align='left' textValue='MozRank'  nowrap='nowrap' style='height:16px;background-color:white;'>${MozRank}</td>");
			AddLine(sb, ref line1, "<td align='center' textValue='HttpStateRow' width='25%' height='25' style='font-size:14px;background-color:#f0f8ff;'><b>HTTP状态</b></td><td width='25%' align='left' textValue='HttpState' nowrap='nowrap' style='height:16px;background-color:#f0f8ff;'>${HTTP状态}</td>");
			AddLineBar(sb);
			sb.Append("</table>");
			return sb.ToString();
		}

		public bool QueryBaidu
		{
			get
			{
				// Reads "StatOption_综合查询_百度"; if the key was never set, the default true is
				// returned. The other toggles follow the same pattern with their own names.
				return PropertyService.Get(PREFIX + "百度", true);
			}
			set
			{
				// Only updates PropertyService; nothing is written out until Save runs.
				PropertyService.Set(PREFIX + "百度", value);
			}
		}
		public bool QueryGoogle
		{
			get
			{
				return PropertyService.Get(PREFIX + "谷歌", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "谷歌", value);
			}
		}
		public bool QuerySogou
		{
			get
			{
				return PropertyService.Get(PREFIX + "搜狗", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "搜狗", value);
			}
		}
		public bool QueryYahoo
		{
			get
			{
				return PropertyService.Get(PREFIX + "雅虎", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "雅虎", value);
			}
		}
		public bool QueryBing
		{
			get
			{
				return PropertyService.Get(PREFIX + "必应", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "必应", value);
			}
		}
		public bool QuerySoso
		{
			get
			{
				return PropertyService.Get(PREFIX + "SoSo", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "SoSo", value);
			}
		}
		public bool QueryBaiduSnapshot
		{
			get
			{
				return PropertyService.Get(PREFIX + "百度快照", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "百度快照", value);
			}
		}
		public bool QuerySpeed
		{
			get
			{
				return PropertyService.Get(PREFIX + "访问速度", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "访问速度", value);
			}
		}

		public bool QuerySogouRank
		{
			get
			{
				return PropertyService.Get(PREFIX + "搜狗权重", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "搜狗权重", value);
			}
		}
		public bool QueryBaiduRank
		{
			get
			{
				return PropertyService.Get(PREFIX + "百度权重", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "百度权重", value);
			}
		}
		public bool QueryGoogleRank
		{
			get
			{
				return PropertyService.Get(PREFIX + "谷歌PR", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "谷歌PR", value);
			}
		}
		public bool QueryAlexaRank
		{
			get
			{
				return PropertyService.Get(PREFIX + "Alexa排名", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "Alexa排名", value);
			}
		}
		public bool QueryAlexaCnRank
		{
			get
			{
				return PropertyService.Get(PREFIX + "AlexaCN排名", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "AlexaCN排名", value);
			}
		}
		public bool SiteValueEval
		{
			get
			{
				return PropertyService.Get(PREFIX + "网站价值评估", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "网站价值评估", value);
			}
		}
		public bool AlexaDetail
		{
			get
			{
				return PropertyService.Get(PREFIX + "Alexa明细", true);
			}
			set
			{
				PropertyService.Set(PREFIX + "Alexa明细", value);
			}
		}
		public void Save()
		{
			// Calls PropertyService.Save, which persists every property the service holds, not
			// only these toggles.
			PropertyService.Save();
		}
	}
}
