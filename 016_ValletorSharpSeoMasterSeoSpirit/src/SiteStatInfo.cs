/*
 * Keeps one web-analytics account per site host in the shared AppSettings.Current.WebStats list
 * and persists that list through AppSettings.Current.Save. NewSiteInfo replaces the entry for the
 * same host, logs in through GetCookieData and then saves. GetSiteStatInfo later finds the entry
 * whose SiteHost is a prefix of a requested host. CookieData keeps cookies as "name=value;" pairs.
 * GetCookieData and GetWebStat both rebuild a CookieContainer from stored CookieData before
 * handing it to a stat client, so the session a client gets is whatever earlier logins stored.
 */
using System;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Online;
using System.Xml.Serialization;
using ICSharpCode.Core;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Net;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Public fields are written by XML serialization; isFresh is marked XmlIgnore and is never
    /// stored.
    /// </summary>
    public class SiteStatInfo : Locatable
    {
        /// <summary>
        /// 所用统计的类型
        /// </summary>
        public StatType StatType;

        /// <summary>
        /// 此统计账户的用户登录名
        /// </summary>
        public string Username;

        /// <summary>
        /// 此统计账户的登录密码
        /// </summary>
        public string Password;

        /// <summary>
        /// 此统计账户对应的用于统计的siteid，可以一个账户多个，主要用于站长统计
        /// </summary>
        public string StatSiteID;

        /// <summary>
        /// 站点标识
        /// </summary>
        public string SiteHost;

        ///<summary>
        ///用于保存统计账户的Cookie
        ///</summary>
        public string CookieData;

        //以下为运行时使用字段
        ///<summary>
        ///用于表示此项对象是链接好后刚得到的，在Cookie过期时要使用这个变量
        ///</summary>
        [XmlIgnore]
        public bool isFresh;

        #region Function

        public static SiteStatInfo GetSiteStatInfo(string host)
        {
            foreach (SiteStatInfo webstat in AppSettings.Current.WebStats)
            {
                if (webstat.SiteHost == null) continue;
                if (host.StartsWith(webstat.SiteHost)) return webstat;
            }
            return null;
        }

        /// <summary>
        /// 添加新的分析账户，同时判断是否已经存在
        /// </summary>
        /// <param name="statType">分析账户类型：百度、谷歌等</param>
        /// <param name="username">分析账户用户名</param>
        /// <param name="password">分析账户密码</param>
        /// <param name="statsiteid">分析账户对应多站点的siteid</param>
        /// <param name="host">分析账户对应的ReferID主机名</param>
        public static void NewSiteInfo(StatType statType,string username,string password,string statsiteid,string host)
        {
            //在添加之前先删除之前的一样的
            SiteStatInfo same = null;
            // Finds only the first entry whose SiteHost equals host exactly. When none matches,
            // same stays null and is passed to Remove as it is.
            foreach (SiteStatInfo item in AppSettings.Current.WebStats)
            {
                if (item.SiteHost != null && item.SiteHost == host)
                {
                    same = item; break;
                }
            }
            AppSettings.Current.WebStats.Remove(same);

            //添加一个新的
            SiteStatInfo info = new SiteStatInfo();
            info.StatType = statType;
            info.Username = username;
            info.Password = password;
            info.StatSiteID = statsiteid;
            info.SiteHost = host;
            //首先获得cookie
            info.GetCookieData();

            // If GetCookieData throws, Add and Save do not run, so the new account is neither
            // listed nor saved.
            AppSettings.Current.WebStats.Add(info);
            AppSettings.Current.Save();
        }

        /// <summary>
        /// Asks the client from GetWebStat for this account's sites and copies the siteid, name and
        /// host columns of each "site" row into a WebStatSite.
        /// </summary>
        public List<WebStatSite> GetSiteList()
        {
            WebStatInterface openThis = GetWebStat();
            List<WebStatSite> sites = new List<WebStatSite>();
            foreach (System.Data.DataRow row in openThis.GetSiteList(this).Tables["site"].Rows)
            {
                sites.Add(new WebStatSite { SiteID = row["siteid"].ToString(), Name = row["name"].ToString(), Host = row["host"].ToString() });
            }
            return sites;
        }

        /// <summary>
        /// 登录统计账户并获得Cookie数据
        /// </summary>
        public void GetCookieData()
        {
            //Cookie由于使用了HttpWebrequest，所以无法自动保存Cookie数据。
            //很自杀的一个组件。需要自己保存。
            switch (StatType)
            {
                // For Baidu, the container is seeded with the stored cookies of every Baidu
                // account, each scoped to path "/" on that account's SiteHost, and the monitor
                // then logs in with them. For example, CookieData "a=1;b=x=y;" splits into "a=1",
                // "b=x=y" and an empty tail. The empty piece is skipped, and because the split is
                // limited to 2 parts, b keeps "x=y" as its value.
                case StatType.Baidu:
                    //百度的Cookie是域名相关的，另外，一个域名下也可能有多个站点，这就无法分析
                    //了。我们要建立一个现有的Cookie，将所有主站的CookieData内容加入到此cookie内容
                    //里面。
                    //并且对于百度而言，只要不操作10分钟，则Cookie就失效，需要重新获取。
                    CookieContainer cookies = new CookieContainer();
                    foreach (SiteStatInfo site in AppSettings.Current.WebStats)
                    {
                        if ((site.StatType != StatType.Baidu) || (site.CookieData == null)) continue;
                        //用;分割结构，每个为key&value形式.
                        String[] siteAllCookies = site.CookieData.Split(';');
                        foreach (String a in siteAllCookies)
                        {
                            //遍历所有的cookies
                            if (a.Trim().Length == 0) continue;  //没有数据
                            String[] keyAndValue = a.Split(new char[] { '=' }, 2);
                            cookies.Add(new Cookie(keyAndValue[0], keyAndValue[1], "/", site.SiteHost));
                        }
                    }
                    WebBaiduMoniter baidumonitor = new WebBaiduMoniter(cookies);
                    // A failed login throws WebStatException before CookieData is touched, so the
                    // old value stays.
                    if (!baidumonitor.Login(Username, Password))
                    {
                        //登录失败，抛出异常！
                        throw new WebStatException(WebStatExceptionType.LogError, "百度统计账户" + Username + "登录失败");
                    }
                    List<Cookie> outCookies = baidumonitor.LastCookies;
                    // CookieData is rebuilt only from this login's LastCookies, one "name=value;"
                    // per cookie, so stored cookies that the login did not return are dropped.
                    this.CookieData = "";
                    foreach (Cookie cookie in outCookies)
                    {
                        this.CookieData += cookie.Name + "=" + cookie.Value + ";";
                    }
                    break;
                // CnzzStat does no login and leaves CookieData as it is, and so does any StatType
                // without a case here, such as 量子恒道.
                case StatType.CnzzStat:
                    break;
                // Google takes the same seed, login and store steps as Baidu, but only Google
                // accounts' cookies seed the container.
                case StatType.Google:
                    //谷歌要输入Email，还好，登录成不要输入验证码，Cookie也不是本地域名相关的，褒
                    //揭谷歌：）

                    CookieContainer gcookies = new CookieContainer();
                    //只取得证书就行
                    foreach (SiteStatInfo site in AppSettings.Current.WebStats)
                    {
                        if ((site.StatType != StatType.Google) || (site.CookieData == null)) continue;
                        //用;分割结构，每个为key&value形式.
                        String[] siteAllCookies = site.CookieData.Split(';');
                        foreach (String a in siteAllCookies)
                        {
                            //遍历所有的cookies
                            if (a.Trim().Length == 0) continue;  //没有数据
                            String[] keyAndValue = a.Split(new char[] { '=' }, 2);
                            gcookies.Add(new Cookie(keyAndValue[0], keyAndValue[1], "/", site.SiteHost));
                        }
                    }
                    WebGoogleMonitor gglmonitor = new WebGoogleMonitor(gcookies);
                    if (!gglmonitor.Login(Username,Password))
                    {
                        //登录失败，抛出异常！
                        throw new WebStatException(WebStatExceptionType.LogError, "谷歌统计账户" + Username + "登录失败");
                    }
                    List<Cookie> goutCookies = gglmonitor.LastCookies;
                    this.CookieData = "";
                    foreach (Cookie cookie in goutCookies)
                    {
                        this.CookieData += cookie.Name + "=" + cookie.Value + ";";
                    }
                    break;
            }
        }

        public WebStatInterface GetWebStat()
        {
            // Unlike GetCookieData, this loads the cookies of every stored account that has
            // CookieData, whatever its StatType.
            CookieContainer cookies = new CookieContainer();
            foreach (SiteStatInfo site in AppSettings.Current.WebStats)
            {
                if (site.CookieData == null) continue;
                //用;分割结构，每个为key&value形式.
                String[] siteAllCookies = site.CookieData.Split(';');
                foreach (String a in siteAllCookies)
                {
                    //遍历所有的cookies
                    if (a.Trim().Length == 0) continue;  //没有数据
                    String[] keyAndValue = a.Split(new char[] { '=' }, 2);
                    cookies.Add(new Cookie(keyAndValue[0], keyAndValue[1], "/", site.SiteHost));
                }
            }
            // Only the Baidu and Google clients receive the container. The Cnzz and 量子恒道 clients
            // are built without cookies, and any other StatType returns null.
            switch (StatType)
            {
                case StatType.Baidu:
                    return new WebBaiduMoniter(cookies);
                case StatType.CnzzStat:
                    return new CnzzWebStat();
                case StatType.量子恒道:
                    return new LzhdWebStat();
                case StatType.Google:
                    return new WebGoogleMonitor(cookies);
            }
            return null;
        }

        /// <summary>
        /// Saves the whole settings object, with every account in it, not just this one.
        /// </summary>
        public void Save()
        {
            AppSettings.Current.Save();
        }

        #endregion
    }
}
