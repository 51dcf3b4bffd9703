using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;
using Valletor.ValmeTro.Measure;
using Xunit;

// The engines' pages come through the one default proxy, which each fixture points at its own server.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Kinds
{
    /// <summary>
    /// The engines reach the local server through the default proxy and read 005's extraction rules.
    /// </summary>
    public class KindsFixture : IDisposable
    {
        public readonly Tests.Seo.SeoServer Server = new Tests.Seo.SeoServer();
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public KindsFixture()
        {
            WebRequest.DefaultWebProxy = new WebProxy(Server.Address, true);
            string root = Path.GetFullPath(CacheManager<HtmlContentPage>.Instance.Root).TrimEnd('/');
            foreach (string data in new[] { "data", "Data" })
            {
                string rules = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, data, "cache", "htmlcontentpage"));
                if (Directory.Exists(rules) && rules != root)
                    foreach (string rule in Directory.GetFiles(rules))
                        File.Copy(rule, Path.Combine(root, Path.GetFileName(rule)), true);
            }
            CacheManager<HtmlContentPage>.Instance.Reload();
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = proxy;
            Server.Dispose();
        }
    }

    /// <summary>
    /// Each measure kind of the site monitor, made through its registered creator and refreshed by
    /// the measure engine against pages served on 127.0.0.1, with values stored in SQLite files.
    /// </summary>
    [Collection("Measure")]
    public class KindsTests : IClassFixture<KindsFixture>, IDisposable
    {
        readonly Tests.Seo.SeoServer server;
        readonly string dir = Path.Combine(Path.GetTempPath(), "kinds" + Guid.NewGuid().ToString("N"));
        readonly MeasureEngine engine = new MeasureEngine();

        public KindsTests(KindsFixture fixture)
        {
            server = fixture.Server;
            SqliteHelper.DataDirectory = dir;
            MeasureKinds.Register();
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        MeasureItem Refresh(string type, string param, string host, SiteInfo site = null)
        {
            MeasureItem mi = engine.MeasureManager.AddMeasure(site ?? new SiteInfo { Name = host, Host = host }, type, param, "tag");
            Assert.NotNull(mi);
            engine.MeasureManager.Refresh(mi);
            return mi;
        }

        static string Stored(MeasureItem mi)
        {
            return MeasureManager.Persistence.GetLastMeasureValue(mi.Param).Value;
        }

        static string Links(params string[] urls)
        {
            StringBuilder sb = new StringBuilder("<html><body>");
            for (int i = 0; i < urls.Length; i++) sb.Append("<div><h3><a href=\"" + urls[i] + "\">结果 " + (i + 1) + "</a></h3></div>");
            return sb.Append("</body></html>").ToString();
        }

        [Fact]
        public void IndexedPagesAndBacklinksAndRank()
        {
            server.Page("http://www.baidu.com/s?wd=site%3Aidx.example", "<html><body><div>百度为您找到相关结果约<span class=\"nums\">1,234</span>个</div></body></html>", "gb2312");
            server.Page("http://www.sogou.com/web?query=link%3Aidx.example", "<html><body><p>找到约 <span id=\"scd_num\">5,678</span> 条结果</p></body></html>", "gb2312");
            server.Page("http://rank.ie.sogou.com/sogourank.php?ur=http://idx.example/", "sogourank=6", "gb2312");

            MeasureItem site = Refresh("网站收录总数", "", "idx.example");
            Assert.Equal("1234", Stored(site));
            Assert.Contains(">1234</a>", site.GetMeasureValueHtml(site.MeasureValue));
            Assert.Equal("5678", Stored(Refresh("反向链接总数", "搜狗", "idx.example")));
            MeasureItem rank = Refresh("网站排名", "搜狗排名", "idx.example");
            Assert.Equal("6", Stored(rank));
            Assert.Equal("搜狗排名", rank.Description);
        }

        [Fact]
        public void KeywordRankIsStoredAsEngineAndKeyword()
        {
            server.Page("http://www.baidu.com/s?wd=SHOES&rn=100&pn=0", Links("http://a.example/", "http://www.kw.example/p.html"), "gb2312");
            MeasureItem mi = Refresh("网站关键字排名", "百度|shoes", "kw.example");
            Assert.Equal("2", mi.MeasureValue.Value);
            Assert.Equal(2, new SqlitePersistence().GetKeywordLastRanks(mi.Param.Site, "百度", new System.Collections.Generic.List<string> { "shoes" })["shoes"]);
        }

        [Fact]
        public void SiteKeywordsFromHomepageMeta()
        {
            server.Page("http://kws.example/", "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>T</title><meta name=\"Keywords\" content=\"鞋,运动鞋，跑鞋\"></head><body></body></html>");
            Assert.Equal("鞋,运动鞋,跑鞋", Refresh("网站关键词", "", "kws.example").MeasureValue.Value);
        }

        [Fact]
        public void HomepagePositionInSiteResults()
        {
            server.Page("http://www.baidu.com/s?wd=SITE%3AHOME.EXAMPLE&rn=100&pn=0", Links("http://home.example/a.html", "http://home.example/"), "gb2312");
            Assert.Equal("2", Stored(Refresh("首页快照位置", "", "home.example")));
        }

        [Fact]
        public void BaiduIndexShowsNumberAndKeepsIt()
        {
            string zero = "<td align=\"center\" class=\"body\"><font face=\"Mathematica1\">x</font>0</td>";
            server.Page("http://index.baidu.com/main/word.php?word=*", "<table><tr>" + zero + zero + zero +
                "<td align=\"center\" class=\"body\"><font face=\"Mathematica1\">5005</font>1</td></tr></table>", "gb2312");
            MeasureItem mi = Refresh("百度关键字指数", "鞋", "index.example");
            Assert.Equal("500", mi.GetMeasureValueHtml(mi.MeasureValue));
            Assert.Equal("bg_green", mi.MeasureValue.Class);
            Assert.Equal(-500, new SqlitePersistence().GetKeywordLastIndex(mi.Param.Site, new System.Collections.Generic.List<string> { "鞋" })["鞋"]);
        }

        [Fact]
        public void HomepageLinksOutboundDeadAndFriendLink()
        {
            server.Page("http://links.example/", Links("http://links.example/ok.html", "http://links.example/gone.html", "http://other.example/", "http://third.example/"));
            server.Page("http://links.example/ok.html", "ok");
            server.Page("http://friend.example/", Links("http://www.links.example/"));

            Assert.Equal("2", Stored(Refresh("外链数量", "", "links.example")));
            MeasureItem dead = Refresh("内链有效性", "", "links.example");
            Assert.Equal("1", Stored(dead));
            Assert.Equal("1个死链", dead.GetMeasureValueHtml(dead.MeasureValue));
            Assert.Equal("1", Stored(Refresh("友链跟踪", "http://friend.example/", "links.example")));
        }

        [Fact]
        public void SnapshotDateSiteValueAndPrOutput()
        {
            server.Page("http://www.google.com.hk/search?hl=zh-cn&q=site%3Asnap.example", "<html><body><div class=\"g\"><cite>snap.example/</cite><a class=\"fl\" href=\"http://cache.example/snap\">快照</a></div></body></html>");
            server.Page("http://cache.example/snap", "<html><body><span id=\"snapdate\">2026-12-01</span></body></html>");
            server.Page("http://www.baidu.com/s?wd=site%3Avalue.example", "<html><body><div>约<span class=\"nums\">200</span>个</div></body></html>", "gb2312");
            server.Page("http://toolbarqueries.google.com/tbr?*", "Rank_1:1:6");
            server.Page("http://pr.example/", Links("http://a.example/", "http://b.example/", "http://c.example/"));

            Assert.Equal("2026-12-01", Refresh("首页百度快照", "", "snap.example").MeasureValue.Value);
            Assert.Equal("2000", Stored(Refresh("网站价值评估", "", "value.example")));
            Assert.Equal("2", Refresh("PR输出值", "", "pr.example").MeasureValue.Value);
        }

        [Fact]
        public void WhoisGivesDaysToExpiryAndCachesTheRecord()
        {
            server.Page("http://reg.registrar.example/info-domain.php?domain=whois.example",
                "<?xml version=\"1.0\" encoding=\"gb2312\"?><domain><RegistrantName>张三</RegistrantName><ExpirationDate>2030-01-01</ExpirationDate></domain>", "gb2312");
            MeasureItem mi = Refresh("Whois", "whois.example", "www.whois.example");
            Assert.Equal(((int)(new DateTime(2030, 1, 1) - DateTime.Today).TotalDays).ToString(), Stored(mi));
            Assert.Contains("张三", mi.GetMeasureValueHtml(mi.MeasureValue));
            Assert.True(File.Exists(Path.Combine(dir, "whois", "whois.example.xml")));
        }

        [Fact]
        public void WebStatFiguresAndKeywordVisits()
        {
            server.Page("http://new.cnzz.com/v1/main.php?siteid=77&s=site_summary", "<html><body><table id=\"stat\"><tr><th>时段</th></tr>" +
                "<tr><td>Yesterday</td><td>90</td></tr><tr><td>Today</td><td>120</td><td>300</td><td>110</td><td>130</td><td>100</td><td>5</td><td>60</td><td>55</td><td>40</td><td>10</td><td>3</td><td>1</td><td>1</td></tr></table></body></html>");
            server.Page("http://new.cnzz.com/v1/main.php?siteid=77&s=keyword", "<html><body><table id=\"keyword\"><tr><td>鞋</td><td>35</td></tr></table></body></html>");
            SiteStatInfo.NewSiteInfo(StatType.CNZZ, "user", "pw", "77", "stat.example");

            MeasureItem mi = Refresh("网站流量统计", "Today", "stat.example");
            WebStatMeasureValue v = Assert.IsType<WebStatMeasureValue>(mi.MeasureValue);
            Assert.Equal("120", v.IPs);
            Assert.Equal("40", v.SearchEngineOutLink_BaiDu);
            Assert.Contains("<td>300</td>", mi.GetMeasureValueHtml(v));
            Assert.Equal("35", Stored(Refresh("关键词访问量", "鞋", "stat.example")));

            // A login form posted in UTF-8 declares the length it sends, so the login gets its answer.
            server.Post = body => "<ok/>";
            try
            {
                Assert.NotNull(HttpService.GetCookie("http://login.example/", "username=u&password=pw", Encoding.UTF8));
            }
            finally
            {
                server.Post = body => null;
            }
        }

        [Fact]
        public void TamperedPageIsCounted()
        {
            Settings.Default.TamperproofServiceUrl = new Uri(Path.Combine(dir, "tamperproof")).AbsoluteUri;
            SiteInfo site = new SiteInfo { Name = "tp", Host = "tp.example" };
            var tp = TamperproofManager.Instance.GetTamperproof(site.GetID());
            tp.WatchPointList.Add(new WatchPoint { Url = "http://tp.example/", Status = WatchStatus.Watching, SnapshotContent = "<html><body><script src=\"a.js\"></script></body></html>" });
            tp.Save();
            server.Page("http://tp.example/", "<html><body><script src=\"http://evil.example/a.js\"></script></body></html>");
            try
            {
                MeasureItem mi = Refresh("防篡改监控", "", "tp.example", site);
                Assert.Equal("1", Stored(mi));
                Assert.Equal(WatchStatus.Suspend, TamperproofManager.Instance.GetTamperproof(site.GetID()).WatchPointList[0].Status);
            }
            finally
            {
                Settings.Default.TamperproofServiceUrl = "";
            }
        }

        // Each measure the window gives a site (Measures.xml, through the StatForm hub) has its kind registered.
        [Fact]
        public void EveryDefinedMeasureMakesItsItem()
        {
            SiteInfo all = new SiteInfo { Name = "all", Host = "all.example", Keywordlist = "鞋" };
            Settings.Default.SiteList = new List<SiteInfo> { all };
            FriendLinkMan.Instance.InitSite(all.ID);
            FriendLinkMan.Instance.AddLink(all.ID, "友站", "http://f.example/");
            using (StatForm hub = new StatForm(new Valletor.ValmeTro.Dal.DalFactory(dir)))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(typeof(StatForm).Assembly.GetManifestResourceStream("Valletor.ValmeTro.Measure.Measures.xml"));
                foreach (System.Xml.XmlElement e in doc.SelectNodes("/measures/measure"))
                    Assert.Contains(hub.MeasureManager.MeasureItemList, mi => mi.Name == e.GetAttribute("type"));
            }
            Settings.Default.SiteList = new List<SiteInfo>();
        }

        // The friend links of a site are saved into the object store and read back from it.
        [Fact]
        public void FriendLinksAreSavedAndLoaded()
        {
            string site = Guid.NewGuid().ToString();
            FriendLinkMan.Instance.InitSite(site);
            FriendLinkMan.Instance.AddLink(site, "友站", "http://f.example/");
            Assert.True(FriendLinkMan.Instance.HasLink(site, "http://f.example/"));

            CacheManager<FriendLinkMan>.Instance.Reload();
            FriendLinkMan saved = CacheManager<FriendLinkMan>.Instance.GetAll()[0];
            Assert.Equal("友站", saved.GetSiteFriendLinks(site)[0].LinkSiteName);
        }

        // A page that does not answer fails the measure: nothing is stored and the state says no data.
        [Fact]
        public void FailedFetchStoresNothing()
        {
            MeasureItem mi = Refresh("网站速度监控", "", "down.example");
            Assert.Null(mi.MeasureValue);
            Assert.Equal(MeasureState.无数据, mi.State);
            Assert.Null(MeasureManager.Persistence.GetLastMeasureValue(mi.Param));
            // An engine page without the count is a failure too, not a value.
            Assert.Null(Refresh("网站收录总数", "", "down.example").MeasureValue);

            server.Page("http://down.example/", "up");
            engine.MeasureManager.Refresh(mi);
            Assert.EndsWith(" ms", mi.GetMeasureValueHtml(mi.MeasureValue));
            Assert.NotNull(MeasureManager.Persistence.GetLastMeasureValue(mi.Param));
        }

        // A value that changes between two refreshes is announced and kept as a change record.
        [Fact]
        public void ChangedValueRaisesChangeRecord()
        {
            server.Page("http://change.example/", Links("http://a.example/"));
            MeasureItem mi = Refresh("外链数量", "", "change.example");
            server.Page("http://change.example/", Links("http://a.example/", "http://b.example/"));
            engine.MeasureManager.Refresh(mi);

            MeasureChange change = MeasureChangeNotifierInstance.Instance.Latest();
            Assert.Same(mi, change.MeasureItem);
            Assert.Equal("1", change.OldValue.Value);
            Assert.Equal("2", change.NewValue.Value);
            Assert.Single(MeasureManager.Persistence.GetRecentChangeRecords(mi, 10));
        }
    }
}
