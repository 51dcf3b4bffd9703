using System.Net;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 谷歌分析 account: logs in for its cookies, and reads its pages as CnzzWebStat does.
    /// </summary>
    public class WebGoogleMonitor : WebBaiduMoniter
    {
        public WebGoogleMonitor(CookieContainer cookies)
            : base(cookies, "https://www.google.com/accounts/ServiceLoginAuth?service=analytics", "https://www.google.com/analytics/settings/home",
                "https://www.google.com/analytics/reporting/dashboard?id={0}", "https://www.google.com/analytics/reporting/keywords?id={0}")
        {
        }
    }
}
