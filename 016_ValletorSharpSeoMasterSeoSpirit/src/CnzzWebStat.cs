namespace Valletor.SharpSeoMaster.SeoSpirit;

using System.Data;
using Valletor.SharpSeoMaster.Core;

public class CnzzWebStat : WebStatInterface
{
    /// <summary>
    /// 获取请求的Data数据，针对一个请求类型
    /// </summary>
    private DataSet GetDataSet(SiteStatInfo ssi, string pageid, string url, bool needCache)
    {
        return null;
    }

    #region WebStatInterface 成员

    public DataSet GetStatData(SiteStatInfo ssi)
    {
        return null;
    }

    public DataSet GetKeywordData(SiteStatInfo ssi)
    {
        return null;
    }

    public string GetStatUrl(SiteStatInfo ssi)
    {
        return "";
    }

    public string GetKeyworkStatUrl(SiteStatInfo ssi)
    {
        return "";
    }

    public DataSet GetSiteList(SiteStatInfo ssi)
    {
        return null;
    }

    public string GetSiteListUrl(SiteStatInfo ssi)
    {
        return "";
    }

    #endregion
}
