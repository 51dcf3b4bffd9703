/*
 * Counts the links on a site's homepage that point to a different host and reports that count as
 * the measure value. GetMeasureImpl passes the param's site to CountOutLinks, which fetches the
 * homepage HTML, extracts its links through HttpService and compares each link's host with the
 * homepage host.
 */
using System;
using System.Web;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 外链数量统计
    /// </summary>
    public class OutLinkCountMeasureItem : MeasureItem
    {
        public UrlItem[] Extract(Uri baseuri,string content,string urlpattern)
        {
            return HttpService.Extract(baseuri, content, urlpattern);
        }

        /// <summary>
        /// Links of the site's homepage that lead to other hosts.
        /// </summary>
        public static int CountOutLinks(SiteInfo site)
        {
            Uri home = new Uri(site.Url);
            int count = 0;
            // CountOutLinks is static but Extract is an instance method, so a throwaway instance
            // is made; "http" is the pattern handed to HttpService.Extract along with the fetched
            // HTML.
            foreach (UrlItem item in new OutLinkCountMeasureItem().Extract(home, HttpService.GetHtml(site.Url), "http"))
            {
                if (item.Uri.Host != home.Host)
                {
                    count++;
                }
            }
            return count;
        }

        protected override MeasureValue GetMeasureImpl()
        {
            MeasureValue mv = new MeasureValue();
            mv.Value = CountOutLinks(Param.Site).ToString();
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return mv.Value;
        }

        #region implement interface of MeasureParam
        public override string Description
        {
            get { return "首页外链数量"; }
        }
        #endregion
    }
}
