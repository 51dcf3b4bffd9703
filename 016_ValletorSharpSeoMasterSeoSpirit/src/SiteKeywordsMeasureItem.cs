using System.Collections.Generic;
using HtmlAgilityPack;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网站关键词: the keywords the site's homepage gives itself (meta keywords, else the title),
    /// joined with Dal.Constant.SpliterChar; the main window takes them as the site's keywords.
    /// </summary>
    public class SiteKeywordsMeasureItem : MeasureItem
    {
        protected override MeasureValue GetMeasureImpl()
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(HttpService.GetHtml(Param.Site.Url));
            HtmlNode meta = doc.DocumentNode.SelectSingleNode("//meta[translate(@name,'KEYWORDS','keywords')='keywords']");
            HtmlNode title = doc.DocumentNode.SelectSingleNode("//title");
            string text = meta != null ? meta.GetAttributeValue("content", "") : "";
            if (text.Trim() == "" && title != null)
            {
                text = title.InnerText;
            }
            List<string> keywords = new List<string>();
            foreach (string kw in text.Split(new char[] { ',', '，', '、', '|', '_', '-', ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                if (kw.Trim() != "" && !keywords.Contains(kw.Trim()))
                {
                    keywords.Add(kw.Trim());
                }
            }
            MeasureValue mv = new MeasureValue();
            mv.Value = string.Join(Valletor.ValmeTro.Dal.Constant.SpliterChar.ToString(), keywords.ToArray());
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return System.Web.HttpUtility.HtmlEncode(mv.Value);
        }

        public override string Description
        {
            get { return "网站关键词"; }
        }

        /// <summary>
        /// Words are no number for the daily records.
        /// </summary>
        public override bool NeedPersistence
        {
            get { return false; }
        }
    }
}
