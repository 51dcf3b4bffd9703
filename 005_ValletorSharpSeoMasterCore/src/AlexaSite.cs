/*
 * Queries Alexa pages for a site and turns the results into rank strings, traffic figures and a
 * combined value score. GetSiteValue is the shared path: it reduces the site to its root domain,
 * fetches the page from GetQuerySiteUrl, runs a cached extraction template over it and parses one
 * named field, yielding -1 on any failure. The GetSite* wrappers scale that figure or replace -1
 * with a fallback. GetSiteValueEval combines those figures with an index count from BaiduSite.
 * GetRank reads the global rank straight from the same page's HTML.
 */
using System;
using System.Data;

using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;

namespace Valletor.SharpSeoMaster.Core
{
    public class AlexaSite : AbstractQueryEngine,IRank
    {
        protected override string PageID
        {
            get { return "d3d72583-c22a-46c6-a26a-70ab4765756b"; }
        }
        public DataRow GetAlexaRank(string site)
        {
            string url = "http://data.alexa.com/data/+wQ411en8000lA?cli=10&dat=snba&ver=7.0&cdt=alx_vw=20&wid=12206&act=00000000000&ss=1680×1050&bw=964&t=0&ttl=35371&vis=1&rq=4&url=http://" + site;
            DataSet ds = GetDataSet("cfb783a2-69eb-4e45-a9e1-5158e5755368", url, PublicResources.SITE_ALEXA_RANK);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 获取到某个流量数据
        /// </summary>
        /// <param name="site"></param>
        /// <param name="fieldname"></param>
        /// <returns></returns>
        public decimal GetSiteValue(string site,string fieldname)
        {
            // Any exception from fetching, extraction, a missing fieldname column or decimal.Parse
            // is swallowed and reported as -1, the same value returned when no row is extracted,
            // so callers treat -1 as no data.
            try
            {
                site = DomainHelper.GetRootDomain(site);
                HtmlContentPage hp = CacheManager<HtmlContentPage>.Instance.GetItem("482b7ab7-cc9d-422b-9ef9-0b890b585bcd");

                string html = CachedHtmlGetter.GetUrlContent(GetQuerySiteUrl(site), "utf-8", "");

                DataSet ds=new DataSet();

                ds = HtmlPageDataExtractor.NewInstance.GetDataSet(hp, html, ds);

                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                   
                    DataRow row = ds.Tables[0].Rows[0];

                    string value = row[fieldname].ToString();

                    return decimal.Parse(value);
                }
                return new decimal(-1);
            }
            catch
            {
                return new decimal(-1);
            }
        }

        /// <summary>
        /// 获取网站的IP
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public int GetSiteIP(string site)
        {
            decimal v = GetSiteValue(site, "IP");
            //返回一个对个0 的值
            if (v == -1)
            {
                return 0;
            }
            else
            {
                // Scales the parsed figure by 6000000 and truncates, so 0.001 becomes 6000;
                // explicit decimal-to-int conversion throws OverflowException above int.MaxValue,
                // and this method does not catch it.
                return (int)(v * 6000000);
            }
        }

        /// <summary>
        /// 获得网站的PVR
        /// 0.4-1.0
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public int GetSitePVR(string site)
        {
            decimal v = GetSiteValue(site, "PVR");
        
            if (v == -1)
            {
                // The fallback 100 becomes a factor of 1 once GetSiteValueEval divides by 100; a
                // parsed 1.5 returns 150.
                return 100;
            }
            return (int)(v * 100);
        }
        /// <summary>
        /// 获取网站的跳出率
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public int GetSiteLost(string site)
        {
            // Unlike the other wrappers, the figure is truncated without scaling, so a parsed 45.7
            // returns 45; GetSiteValueEval divides that result, or the fallback 80, by 100.
            decimal v = GetSiteValue(site, "Lost");
            if (v == -1)
            {
                return 80;
            }
            else
                return (int)v;
        }
        /// <summary>
        /// 获取网页在网站平均停留时间
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public int GetSiteOnsite(string site)
        {
            decimal v = GetSiteValue(site, "OnSite");
            if (v == -1)
            {
                return 10;
            }
            // A parsed 0.05 returns 5; the fallback 10 becomes 0.1 after GetSiteValueEval divides
            // by 100.
            return (int)(v * 100);
        }
        /// <summary>
        /// 获取网站搜索权值
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public int GetSiteSearchR(string site)
        {
            decimal v = GetSiteValue(site, "SearchR");
            if (v == -1)
            {
                return -1;
            }
            return (int)(v * 100);
        }

        /// <summary>
        /// 计算算法
        /// 网页浏览量*（1-跳出率）*在网站平均停留时间+1000+收录权重
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public long GetSiteValueEval(string site)
        {
            // Example: IP 6000, PVR 150, Lost 80, OnSite 200 and a count of 2000 give vic 9000,
            // times (1 - 0.8) is 1800, times 2 is 3600, plus 1000 plus siteRank 10000, so 14600.
            // If every lookup fails, the IP fallback 0 zeroes vic and only 1000 plus siteRank
            // remains; an escaping exception such as an overflow in GetSiteIP returns -1.
            try
            {
                decimal ip = (decimal)GetSiteIP(site);
                decimal pvr = (decimal)GetSitePVR(site) / 100;
                decimal lost = (decimal)GetSiteLost(site) / 100;
                decimal onsite = (decimal)GetSiteOnsite(site) / 100;
                //收录权重
                BaiduSite bs = new BaiduSite();
                string count = bs.GetSiteCount(site);
                decimal fCount = 0;
                try
                {
                    // An unparsable count leaves fCount at 0, so the index weight drops out
                    // instead of failing the whole evaluation.
                    fCount = decimal.Parse(count);
                }
                catch
                {
                }
                //按照PC计算机来计算
                decimal vic = ip * pvr;
                decimal siteRank = fCount * 5;
                // The index weight caps at 50000, reached at a count of 10000, and onsite caps at
                // 20 just below.
                if (siteRank > 50000)
                {
                    siteRank = 50000;
                }
                if (onsite > 20)
                {
                    onsite = 20;
                }
                decimal v = (vic - vic * lost) * onsite + 1000 + siteRank;
                return (long)v;
            }
            catch
            {
                return -1;
            }
        }

        #region QuerySiteAbstract
        public override string GetQuerySiteUrl(string siteurl)
        {
            return "http://www.alexa.com/siteinfo/" + siteurl;
        }

        public override string Name
        {
            get { return "Alexa"; }
        }

        public override string Website
        {
            get { return "www.alexa.com"; }
        }
        public override string Icon
        {
            get
            {
                return "";
            }
        }
        #endregion

        #region QueryLinkAbstract

        /// <summary>
        /// GetQueryLinkUrl and GetSearchUrl throw NotSupportedException and GetSearchResult returns
        /// null, so callers must not route link queries or searches to this engine.
        /// </summary>
        public override string GetQueryLinkUrl(string siteurl)
        {
            throw new NotSupportedException();
        }
        #endregion
        #region PageRank

        public string GetRank(string site)
        {


            try
            {
                // GetBlock is asked for the text between the globe icon tag and the next closing
                // div, which is trimmed and stripped of commas before reparsing, so " 1,234 "
                // yields "1234"; any failure returns "0".
                string html = CachedHtmlGetter.GetHtml(GetQuerySiteUrl(site), "utf-8", "");
                string blockContent = GetBlock(
                    html,
                    "<img src=\"/images/icons/globe-sm.jpg\" alt=\"Global\" style=\"margin-bottom:-2px;\"/>",
                    "</div>", false, "0");
                blockContent = blockContent.Trim().Replace(",","");
                return int.Parse(blockContent)+"";
            }
            catch
            {
            }

            return "0";
        }


        public override string SearchEngineName
        {
            get { return "Alexa"; }
        }

        #endregion

        public string RankName
        {
            get
            {
                return "Alexa排名";
            }
        }
        public override string GetSearchUrl(string keyword)
        {
            throw new NotSupportedException();
        }

        public override DataTable GetSearchResult(string keyword, int from, int count)
        {
            return null;
        }

        public bool Desc
        {
            get { return false; }
        }

    }
}
