using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Joins every measure type name of the monitor to its creator (MainForm calls Register once
    /// at start), and finds the search engines the items name.
    /// </summary>
    public static class MeasureKinds
    {
        public static void Register()
        {
            MeasureFactory.Register("网站排名", new MeasureItemCreator(typeof(RankMeasureItem), typeof(MeasureParamSE)));
            MeasureFactory.Register("网站收录总数", new SiteDetailMeasureItemCreator());
            MeasureFactory.Register("反向链接总数", new MeasureItemCreator(typeof(LinkMeasureItem), typeof(MeasureParamSE)));
            MeasureFactory.Register("收录快照", new BaiduHomepageSnapDateMeasureItemCreator());
            MeasureFactory.Register("首页百度快照", new BaiduHomepageSnapDateMeasureItemCreator());
            MeasureFactory.Register("网站关键词", new MeasureItemCreator(typeof(SiteKeywordsMeasureItem), null));
            MeasureFactory.Register("网站关键字排名", new MeasureItemCreator(typeof(SiteKeywordRankMeasureItem), typeof(SiteKeywordRankMeasureParam)));
            MeasureFactory.Register("百度关键字指数", new BaiduIndexMeasureItemCreator());
            MeasureFactory.Register("友链跟踪", new MeasureItemCreator(typeof(FriendLinkMeasureItem), typeof(FriendlinkMeasureParam)));
            MeasureFactory.Register("外链数量", new MeasureItemCreator(typeof(OutLinkCountMeasureItem), null));
            MeasureFactory.Register("内链有效性", new MeasureItemCreator(typeof(LinkValidateMeasureItem), null));
            MeasureFactory.Register("网站流量统计", new MeasureItemCreator(typeof(WebStatDataGetterMeasureItem), typeof(WebStatMeasureParam)));
            MeasureFactory.Register("关键词访问量", new WebStatKeywordMeasureItemCreator());
            MeasureFactory.Register("Whois", new MeasureItemCreator(typeof(WhoisInfoMeasureItem), typeof(WhoisInfoMeasureParam)));
            MeasureFactory.Register("防篡改监控", new MeasureItemCreator(typeof(TamperproofMeasureItem), typeof(TamperproofMeasureParam)));
            MeasureFactory.Register("首页快照位置", new HomepageSnapshotRankMeasureItemCreator());
            MeasureFactory.Register("网站速度监控", new SpeedMeasureItemCreator());
            MeasureFactory.Register("网站价值评估", new SiteValueEvalItemCreator { ParamType = typeof(SiteValueEvalParam) });
            MeasureFactory.Register("PR输出值", new PREvalMeasureItemCreator());
        }

        /// <summary>
        /// The search engine of that name (IQuerySite, IQueryLink, IQueryEngineSite); Baidu when
        /// the name is empty, null when no engine has it.
        /// </summary>
        public static AbstractQueryEngine GetEngine(string name)
        {
            AbstractQueryEngine[] engines = { new BaiduSite(), new GoogleSite(GoogleCookie.GetGoogleCookie()), new GoogleEnSite(GoogleCookie.GetGoogleCookie()), new BingSite(), new SogouSite(), new SosoSite(), new YahooSite(), new YoudaoSite() };
            if (string.IsNullOrEmpty(name))
            {
                return engines[0];
            }
            foreach (AbstractQueryEngine e in engines)
            {
                if (e.SearchEngineName == name || e.Name == name)
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// The rank of that name (e.g. 谷歌排名, 搜狗排名, Alexa), by rank or engine name.
        /// </summary>
        public static IRank GetRank(string name)
        {
            IRank[] ranks = { new GoogleSite(GoogleCookie.GetGoogleCookie()), new SogouSite(), new AlexaSite(), new AlexaChinaSite() };
            foreach (IRank r in ranks)
            {
                if (string.IsNullOrEmpty(name) || r.RankName == name || ((IQueryEngineSite)r).SearchEngineName == name)
                {
                    return r;
                }
            }
            return null;
        }
    }
}
