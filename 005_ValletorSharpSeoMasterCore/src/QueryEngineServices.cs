using System.Collections.Generic;
using System.Data;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core {
    #region 接口声明




    /// <summary>
    /// 搜索引擎站点接口
    /// </summary>
    public interface IQueryEngineSite {

        /// <summary>
        /// 搜索引擎中的名称
        /// </summary>
        string SearchEngineName {
            get;
        }
        /// <summary>
        /// 检索网址
        /// </summary>
        string Website {
            get;
        }
        /// <summary>
        /// 图标
        /// </summary>
        string Icon {
            get;
        }
        /// <summary>
        ///  获取当前搜索的html代码
        /// </summary>
        /// <returns></returns>
        string GetContent(string url, string encoding, string cookie);
        /// <summary>
        /// 查询当前搜索结果
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        DataTable GetSearchResult(string keyword, int count);
        /// <summary>
        /// 查询当前搜索结果排名
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        int GetKeywordRank(string keyword, int count, string url);
        /// <summary>
        /// 生成当前关键词查询的指定条目
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        string GetSearchLinks(string keyword, int count);
        /// <summary>
        /// 通过关键词生成搜索地址
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        string GetSearchUrl(string keyword);
        /// <summary>
        /// 返回过滤网址符合url的搜索结果
        /// </summary>
        /// <param name="table"></param>
        /// <param name="matchUrl"></param>
        /// <returns></returns>
        SortedList<int, DataRow> GetFilterResult(DataTable table, string matchUrl);
        /// <summary>
        /// 过滤搜索结果,返回前count条数据
        /// </summary>
        /// <param name="table"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        SortedList<int, DataRow> GetTop(DataTable table, int count);
    }
    /// <summary>
    /// 链接查询接口
    /// </summary>
    public interface IQueryLink {
        /// <summary>
        /// 搜索引擎中的名称
        /// </summary>
        string SearchEngineName {
            get;
        }
        /// <summary>
        /// 获取某一链接的外链数
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetLinkCount(string siteurl);
        /// <summary>
        /// 获取查询此网站外链的Url地址
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetQueryLinkUrl(string siteurl);
    }
    /// <summary>
    /// 站点查询接口
    /// </summary>
    public interface IQuerySite {
        /// <summary>
        /// 搜索引擎中的名称
        /// </summary>
        string SearchEngineName {
            get;
        }
        /// <summary>
        /// 获取某一链接的收录数
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetSiteCount(string siteurl);
        /// <summary>
        /// 获取查询此网站收录的Url地址
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetQuerySiteUrl(string siteurl);
    }
    /// <summary>
    /// Gives indexed-page query URLs and counts limited to the last day, week, month or year.
    /// </summary>
    public interface IQuerySiteDetail {
        /// <summary>
        /// 搜索引擎中的名称
        /// </summary>
        string SearchEngineName {
            get;
        }
        /// <summary>
        /// 获取查询此网站收录的Url地址(一天内的收录）
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetQuerySiteUrl_D1(string siteurl);
        /// <summary>
        /// 获取查询此网站收录的Url地址(一周内的收录）
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetQuerySiteUrl_W1(string siteurl);
        /// <summary>
        /// 获取查询此网站收录的Url地址(一月内的收录）
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetQuerySiteUrl_M1(string siteurl);
        /// <summary>
        /// 获取查询此网站收录的Url地址(一年内的收录）
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetQuerySiteUrl_Y1(string siteurl);
        /// <summary>
        /// 获取某一链接的收录数（一天内的收录）
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetSiteCount_D1(string siteurl);
        /// <summary>
        /// 获取某一链接的收录数（一周内的收录）
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetSiteCount_W1(string siteurl);
        /// <summary>
        /// 获取某一链接的收录数（一月内的收录）
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetSiteCount_M1(string siteurl);
        /// <summary>
        /// 获取某一链接的收录数（一年内的收录）
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        string GetSiteCount_Y1(string siteurl);
    }
    /// <summary>
    /// 排名检查接口
    /// </summary>
    public interface IRank {
        string RankName { get; }
        string GetRank(string site);
        /// <summary>
        /// SEO的Rank不同搜索引擎可能会成倒序
        /// </summary>
        bool Desc { get; }
    }
    #endregion
}
