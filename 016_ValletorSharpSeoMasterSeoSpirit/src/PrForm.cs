using System;
using System.Collections.Generic;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 整站PR window: the PR of each page the homepage links on its own site, and whether the
    /// page answers (dead links).
    /// </summary>
    public class PrForm : ToolForm
    {
        public PrForm()
            : base(null, "整站PR", "网址：", null, "网址", "PR", "状态")
        {
        }

        protected override void Query(string input, List<string> keywords)
        {
            Uri home = new Uri(ToUrl(input));
            GoogleSite google = new GoogleSite(GoogleCookie.GetGoogleCookie());
            List<string> pages = new List<string>();
            pages.Add(home.ToString());
            foreach (UrlItem item in HttpService.Extract(home, HttpService.GetHtml(home.ToString()), "http"))
            {
                string page = item.Uri.GetLeftPart(UriPartial.Query);
                if (item.Uri.Host == home.Host && !pages.Contains(page) && pages.Count < 50)
                {
                    pages.Add(page);
                }
            }
            foreach (string page in pages)
            {
                AddRow(page, google.GetRank(page), HttpService.IsActiveLink(page) ? "正常" : "死链");
            }
        }
    }
}
