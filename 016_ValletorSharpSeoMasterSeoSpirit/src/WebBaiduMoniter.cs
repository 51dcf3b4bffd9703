using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Web;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 百度统计 account: logs in for its cookies, and reads its pages as CnzzWebStat does
    /// (WebGoogleMonitor does the same at 谷歌分析's addresses).
    /// </summary>
    public class WebBaiduMoniter : WebStatInterface
    {
        private readonly string LoginUrl;
        private readonly string[] pageUrls;

        private readonly CookieContainer cookies;

        public WebBaiduMoniter(CookieContainer cookies)
            : this(cookies, "https://tongji.baidu.com/web/welcome/login", "https://tongji.baidu.com/web/{0}/homepage/index",
                "https://tongji.baidu.com/web/{0}/overview/index", "https://tongji.baidu.com/web/{0}/source/searchword")
        {
        }

        /// <summary>
        /// The login address and the formats (of the stat site id) of the site list, stat and keyword pages.
        /// </summary>
        protected WebBaiduMoniter(CookieContainer cookies, string loginUrl, params string[] pageUrls)
        {
            this.cookies = cookies;
            this.LoginUrl = loginUrl;
            this.pageUrls = pageUrls;
        }

        /// <summary>
        /// The cookies the last good login gave.
        /// </summary>
        public List<Cookie> LastCookies { get; private set; }

        public bool Login(string username, string password)
        {
            CookieContainer cc = HttpService.GetCookie(LoginUrl, "username=" + HttpUtility.UrlEncode(username) + "&password=" + HttpUtility.UrlEncode(password), Encoding.UTF8);
            LastCookies = new List<Cookie>();
            if (cc != null)
            {
                foreach (Cookie c in cc.GetCookies(new Uri(LoginUrl)))
                {
                    LastCookies.Add(c);
                }
            }
            return LastCookies.Count > 0;
        }

        public DataSet GetStatData(SiteStatInfo ssi)
        {
            return CnzzWebStat.GetDataSet(ssi, CnzzWebStat.StatPageID, GetStatUrl(ssi), true);
        }

        public DataSet GetKeywordData(SiteStatInfo ssi)
        {
            return CnzzWebStat.GetDataSet(ssi, CnzzWebStat.KeywordPageID, GetKeyworkStatUrl(ssi), true);
        }

        public DataSet GetSiteList(SiteStatInfo ssi)
        {
            return CnzzWebStat.GetDataSet(ssi, CnzzWebStat.SiteListPageID, GetSiteListUrl(ssi), false);
        }

        public string GetSiteListUrl(SiteStatInfo ssi)
        {
            return string.Format(pageUrls[0], ssi.StatSiteID);
        }

        public string GetStatUrl(SiteStatInfo ssi)
        {
            return string.Format(pageUrls[1], ssi.StatSiteID);
        }

        public string GetKeyworkStatUrl(SiteStatInfo ssi)
        {
            return string.Format(pageUrls[2], ssi.StatSiteID);
        }
    }
}
