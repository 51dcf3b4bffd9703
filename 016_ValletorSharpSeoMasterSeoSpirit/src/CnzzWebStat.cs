/*
 * Implements WebStatInterface for CNZZ. Each call builds a new.cnzz.com URL from the site's
 * StatSiteID, fetches it with the account cookie and turns the HTML into a DataSet with a stored
 * extraction rule. Results go into one shared per-URL cache stamped with the time of the fetch.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit;

using System;
using System.Collections.Generic;
using System.Data;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;

public class CnzzWebStat : WebStatInterface
{
    // Extraction rules of the account pages (data/cache/htmlcontentpage): tables stat, keyword and site.
    internal const string StatPageID = "3c1f6a52-7d0e-4b8a-9f21-5e6d7c8b9a01";
    internal const string KeywordPageID = "3c1f6a52-7d0e-4b8a-9f21-5e6d7c8b9a02";
    internal const string SiteListPageID = "3c1f6a52-7d0e-4b8a-9f21-5e6d7c8b9a03";

    /// <summary>
    /// Shared by all instances and threads and keyed by URL; entries are only overwritten by a
    /// later fetch of the same URL, never removed.
    /// </summary>
    private static readonly Dictionary<string, KeyValuePair<DateTime, DataSet>> cache = new Dictionary<string, KeyValuePair<DateTime, DataSet>>();

    /// <summary>
    /// 获取请求的Data数据，针对一个请求类型: the page fetched with the account's cookie and
    /// extracted by the rule; with needCache a page read in the last minute is not fetched again.
    /// </summary>
    internal static DataSet GetDataSet(SiteStatInfo ssi, string pageid, string url, bool needCache)
    {
        lock (cache)
        {
            // A page fetched 30 seconds ago is reused; one fetched 60 or more seconds ago is
            // fetched again.
            if (needCache && cache.ContainsKey(url) && (DateTime.Now - cache[url].Key).TotalSeconds < 60)
            {
                return cache[url].Value;
            }
        }
        // The lock is not held during the fetch, so two threads missing the same URL may both
        // fetch it, and the later write wins.
        HtmlContentPage page = CacheManager<HtmlContentPage>.Instance.GetItem(pageid);
        DataSet ds = new DataSet();
        HtmlPageDataExtractor.NewInstance.GetDataSet(page, HttpService.GetHtml(url, page.Encoding, ssi.CookieData), ds);
        lock (cache)
        {
            // Written whatever needCache is, with the timestamp taken after the fetch completes.
            cache[url] = new KeyValuePair<DateTime, DataSet>(DateTime.Now, ds);
        }
        return ds;
    }

    #region WebStatInterface 成员

    public DataSet GetStatData(SiteStatInfo ssi)
    {
        return GetDataSet(ssi, StatPageID, GetStatUrl(ssi), true);
    }

    public DataSet GetKeywordData(SiteStatInfo ssi)
    {
        return GetDataSet(ssi, KeywordPageID, GetKeyworkStatUrl(ssi), true);
    }

    public string GetStatUrl(SiteStatInfo ssi)
    {
        return "http://new.cnzz.com/v1/main.php?siteid=" + ssi.StatSiteID + "&s=site_summary";
    }

    public string GetKeyworkStatUrl(SiteStatInfo ssi)
    {
        return "http://new.cnzz.com/v1/main.php?siteid=" + ssi.StatSiteID + "&s=keyword";
    }

    public DataSet GetSiteList(SiteStatInfo ssi)
    {
        // needCache is false, so the site list is fetched on every call.
        return GetDataSet(ssi, SiteListPageID, GetSiteListUrl(ssi), false);
    }

    public string GetSiteListUrl(SiteStatInfo ssi)
    {
        // No site ID is used; which sites are listed depends on the account's cookie.
        return "http://new.cnzz.com/v1/main.php?s=site_list";
    }

    #endregion
}
