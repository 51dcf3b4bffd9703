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
    /// 百度统计 account: logs in for its cookies, and reads its pages as CnzzWebStat does.
    /// </summary>
    public class WebBaiduMoniter : WebStatInterface
    {
        private const string LoginUrl = "https://tongji.baidu.com/web/welcome/login";

        private readonly CookieContainer cookies;

        public WebBaiduMoniter(CookieContainer cookies)
        {
            this.cookies = cookies;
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
            return string.Format("https://tongji.baidu.com/web/{0}/homepage/index", ssi.StatSiteID);
        }

        public string GetStatUrl(SiteStatInfo ssi)
        {
            return string.Format("https://tongji.baidu.com/web/{0}/overview/index", ssi.StatSiteID);
        }

        public string GetKeyworkStatUrl(SiteStatInfo ssi)
        {
            return string.Format("https://tongji.baidu.com/web/{0}/source/searchword", ssi.StatSiteID);
        }
    }
}
