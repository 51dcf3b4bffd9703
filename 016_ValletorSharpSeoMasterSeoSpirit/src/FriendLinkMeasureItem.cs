using System;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 友链跟踪: how many links the friend's page (FriendlinkMeasureParam.Linkurl) still has to the
    /// site; 0 means the friend link is gone.
    /// </summary>
    public class FriendLinkMeasureItem : MeasureItem
    {
        protected override MeasureValue GetMeasureImpl()
        {
            string linkurl = ((FriendlinkMeasureParam)Param).Linkurl;
            if (!linkurl.StartsWith("http"))
            {
                linkurl = "http://" + linkurl;
            }
            int count = 0;
            foreach (UrlItem item in HttpService.Extract(new Uri(linkurl), HttpService.GetHtml(linkurl), "http"))
            {
                if (Array.IndexOf(Param.Site.HostArray, item.Uri.Host) >= 0)
                {
                    count++;
                }
            }
            MeasureValue mv = new MeasureValue();
            mv.Value = count.ToString();
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return mv.DValue > 0 ? "正常" : "<font color=red>链接已撤</font>";
        }

        public override string Description
        {
            get { return "友链：" + ((FriendlinkMeasureParam)Param).Linkurl; }
        }
    }
}
