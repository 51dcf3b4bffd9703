using System.Data;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 流量之家数据提取接口
    /// </summary>
    public class LzhdWebStat : WebStatInterface
    {
        /// <summary>
        /// Returns null, so callers must treat a null DataSet as no statistics.
        /// </summary>
        public DataSet GetStatData(SiteStatInfo ssi)
        {
            return null;
        }

        private DataSet GetDataSet(SiteStatInfo ssi, string pageid, string url, bool needCache)
        {
            return null;
        }

        public DataSet GetKeywordData(SiteStatInfo ssi)
        {
            return null;
        }

        /// <summary>
        /// The URL getters return an empty string rather than null.
        /// </summary>
        public string GetStatUrl(SiteStatInfo ssi)
        {
            return "";
        }
        public string GetKeyworkStatUrl(SiteStatInfo ssi)
        {
            return "";
        }

        /// <summary>
        /// Returns null, like the other DataSet getters.
        /// </summary>
        public DataSet GetSiteList(SiteStatInfo ssi)
        {
            return null;
        }

        public string GetSiteListUrl(SiteStatInfo ssi)
        {
            return "";
        }
    }
}
