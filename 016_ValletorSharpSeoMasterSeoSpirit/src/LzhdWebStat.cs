/*
 * Builds one web-statistics provider's page addresses from a site's StatSiteID and passes each to
 * CnzzWebStat.GetDataSet with CnzzWebStat's matching page id, so the summary, keyword and
 * site-list pages are read into DataSets by the shared Cnzz code. The statistics and keyword reads
 * pass true for needCache.
 */
using System.Data;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 流量之家数据提取接口
    /// </summary>
    public class LzhdWebStat : WebStatInterface
    {
        public DataSet GetStatData(SiteStatInfo ssi)
        {
            return GetDataSet(ssi, CnzzWebStat.StatPageID, GetStatUrl(ssi), true);
        }

        /// <summary>
        /// Read as CnzzWebStat reads its pages: the same tables from this provider's pages.
        /// </summary>
        private DataSet GetDataSet(SiteStatInfo ssi, string pageid, string url, bool needCache)
        {
            return CnzzWebStat.GetDataSet(ssi, pageid, url, needCache);
        }

        public DataSet GetKeywordData(SiteStatInfo ssi)
        {
            return GetDataSet(ssi, CnzzWebStat.KeywordPageID, GetKeyworkStatUrl(ssi), true);
        }

        public string GetStatUrl(SiteStatInfo ssi)
        {
            // StatSiteID is appended to the query string as it stands, without encoding.
            return "http://lz.taobao.com/stat/summary.htm?siteid=" + ssi.StatSiteID;
        }
        public string GetKeyworkStatUrl(SiteStatInfo ssi)
        {
            return "http://lz.taobao.com/stat/keyword.htm?siteid=" + ssi.StatSiteID;
        }

        public DataSet GetSiteList(SiteStatInfo ssi)
        {
            // Unlike the statistics and keyword reads, this passes false for needCache.
            return GetDataSet(ssi, CnzzWebStat.SiteListPageID, GetSiteListUrl(ssi), false);
        }

        public string GetSiteListUrl(SiteStatInfo ssi)
        {
            // The site-list address does not depend on ssi.
            return "http://lz.taobao.com/site/list.htm";
        }
    }
}
