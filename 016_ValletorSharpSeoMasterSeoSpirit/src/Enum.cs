/*
 * Declares the statistics-source contract and the enums shared by the SEO tools. A
 * WebStatInterface implementation pairs each DataSet fetch (stats, keywords, site list) with the
 * URL it reads from, and every call takes a SiteStatInfo.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public interface WebStatInterface
    {
        System.Data.DataSet GetStatData(SiteStatInfo ssi);

        System.Data.DataSet GetKeywordData(SiteStatInfo ssi);

        System.Data.DataSet GetSiteList(SiteStatInfo ssi);


        string GetSiteListUrl(SiteStatInfo ssi);

        string GetStatUrl(SiteStatInfo ssi);

        string GetKeyworkStatUrl(SiteStatInfo ssi);
    }

    public enum StatType
    {
        量子恒道 = 0,
        CNZZ = 1,
        /// <summary>
        /// CnzzStat is an alias with the same value 1 as CNZZ, so the two compare equal.
        /// </summary>
        CnzzStat = CNZZ,
        Baidu = 2,
        Google = 3
    }

    public enum WebStatExceptionType
    {
        LogError
    }

    public enum CompareType
    {
        字符串,
        数值
    }

    public enum CheckType
    {
        全部检查 = 0,
        检查新外链 = 1,
        检查原有外链 = 2
    }

    public enum LinkCheckState
    {
        成功 = 0,
        失败 = 1,
        正在进行 = 2,
        等待处理 = 3
    }

    public enum LinkStatus
    {
        正在检查 = 0,
        链接失效 = 1,
        链接有效 = 2
    }
}
