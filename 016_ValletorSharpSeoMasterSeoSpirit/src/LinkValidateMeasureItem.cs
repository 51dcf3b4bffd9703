/*
 * Counts the links on a site's homepage that HttpService reports as inactive, and shows zero as
 * "all valid".
 */
#region
using System;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
#endregion

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 链接有效性监控项.
    /// </summary>
    public partial class LinkValidateMeasureItem : MeasureItem
    {
       

        #region 方法


        /// <summary>
        /// 将一段Html文本中符合url格式的单独抽离出来
        /// </summary>
        public UrlItem[] Extract(Uri baseuri, string content, string urlpattern)
        {
            return HttpService.Extract(baseuri, content, urlpattern);
        }

        /// <summary>
        /// Number of the homepage's links into the site that do not answer.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            Uri home = new Uri(Param.Site.Url);
            int dead = 0;
            // Fetches the homepage HTML and extracts URLs resolved against the home URI, passing
            // the site URL itself as the pattern.
            foreach (UrlItem item in Extract(home, HttpService.GetHtml(Param.Site.Url), Param.Site.Url))
            {
                // Each extracted link is checked separately by its absolute URI, so the run makes
                // one extra request per link.
                if (!HttpService.IsActiveLink(item.Uri.AbsoluteUri))
                {
                    dead++;
                }
            }
            MeasureValue mv = new MeasureValue();
            mv.Value = dead.ToString();
            return mv;
        }
     

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // Only exactly zero reads as all valid; any other value is shown as that many dead
            // links.
            return mv.DValue == 0 ? "全部有效" : mv.Value + "个死链";
        }

        #endregion


        #region 属性



        public override string Description
        {
            get { return "内链有效性"; }
        } 

        #endregion
    }
}
