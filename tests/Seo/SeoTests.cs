using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;
using Wintellect.PowerCollections;
using Xunit;

namespace Tests.Seo
{
    /// <summary>
    /// The engines reach the local server through the default proxy; the part's extraction rules are
    /// put into the object store and its add-in (with core's and the shooter's) into the add-in tree.
    /// </summary>
    public class SeoFixture : IDisposable
    {
        public readonly SeoServer Server = new SeoServer();
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public SeoFixture()
        {
            WebRequest.DefaultWebProxy = new WebProxy(Server.Address, true);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string root = CacheManager<HtmlContentPage>.Instance.Root;
            foreach (string rule in Directory.GetFiles(Path.Combine(bin, "Data", "cache", "htmlcontentpage")))
                if (Path.GetFullPath(rule) != Path.GetFullPath(Path.Combine(root, Path.GetFileName(rule))))
                    File.Copy(rule, Path.Combine(root, Path.GetFileName(rule)), true);
            CacheManager<HtmlContentPage>.Instance.Reload();
            foreach (string name in new[] { "ValmeTro.Core.addin", "SharpShooter.Core.addin", "Valletor.SharpSeoMaster.Core.addin" })
            {
                AddInTree.InsertAddIn(AddIn.Load(Path.Combine(bin, name)));
            }
            if (WorkbenchSingleton.Workbench == null)
                WorkbenchSingleton.InitializeWorkbench();
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = proxy;
            Server.Dispose();
        }
    }

    /// <summary>Made in a domain whose base is the workbench's install, its data folder set as the workbench's start sets it.</summary>
    public class WorkbenchInstall : MarshalByRefObject
    {
        public string BaiduSiteCount(string proxy, string site)
        {
            string install = AppDomain.CurrentDomain.BaseDirectory;
            PropertyService.InitializeService(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), Path.Combine(install, "data"), "ValmeTroProperties");
            WebRequest.DefaultWebProxy = new WebProxy(proxy, true);
            return new BaiduSite().GetSiteCount(site);
        }
    }

    public class SeoTests : IClassFixture<SeoFixture>
    {
        readonly SeoServer server;

        public SeoTests(SeoFixture fixture)
        {
            server = fixture.Server;
        }

        static string Results(params string[] urls)
        {
            return "<html><body>" + string.Concat(urls.Select((u, i) => "<div><h3><a href=\"" + u + "\">结果 " + (i + 1) + "</a></h3></div>")) + "</body></html>";
        }

        static T ViewControl<T>(IContent content) where T : Control
        {
            IContentBinding binding = new SeoContentBinding();
            Assert.True(binding.CanCreateContent(content));
            return Assert.IsType<T>(((SeoViewContent)binding.CreateContent(content)).Control);
        }

        // The site overview: counts, backlinks, PR from the chosen data centre and the Alexa row.
        [Fact]
        public void SiteOverviewFillsCountsRanksAndAlexa()
        {
            server.Page("http://www.baidu.com/s?wd=site%3Astat.example", "<html><body><div>百度为您找到相关结果约<span class=\"nums\">1,234</span>个</div></body></html>", "gb2312");
            server.Page("http://www.sogou.com/web?query=link%3Astat.example", "<html><body><p>找到约 <span id=\"scd_num\">5,678</span> 条结果</p></body></html>", "gb2312");
            server.Page("http://209.85.135.101/tbr?*", "Rank_1:1:6");
            server.Page("http://data.alexa.com/data/*", "<?xml version=\"1.0\"?><ALEXA><SD><POPULARITY URL=\"stat.example/\" TEXT=\"4321\"/><REACH RANK=\"3000\"/><RANK DELTA=\"-12\"/></SD></ALEXA>");

            SeoStatViewControl view = ViewControl<SeoStatViewControl>(new SeoStatContent("http://stat.example/"));
            view.GetBaiduSite();
            view.GetSogouLink();
            view.GetGoogleRank2();
            view.GetAlexaRank();

            Assert.Contains(">1234</a>", view.ResultSite["baidu"]);
            Assert.Contains(">5678</a>", view.ResultLink["sogou"]);
            Assert.EndsWith("</span>6", view.Ranks["google2"]);
            Assert.Equal("4321", view.alexarank["POPULARITY"]);
            Assert.Contains(server.Requests, r => r.StartsWith("http://209.85.135.101/tbr?"));
        }

        // The workbench's engines read their extraction rules from its data folder (the build's Workbench/bin/<configuration>).
        [Fact]
        public void WorkbenchEnginesReadTheRulesInItsDataFolder()
        {
            server.Page("http://www.baidu.com/s?wd=site%3Ainstall.example", "<html><body><div>百度为您找到相关结果约<span class=\"nums\">4,321</span>个</div></body></html>", "gb2312");
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string install = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "Workbench", "bin", new DirectoryInfo(bin).Name));
            AppDomain domain = AppDomain.CreateDomain("workbench", null, new AppDomainSetup { ApplicationBase = install });
            try
            {
                WorkbenchInstall workbench = (WorkbenchInstall)domain.CreateInstanceFromAndUnwrap(typeof(WorkbenchInstall).Assembly.Location, typeof(WorkbenchInstall).FullName);
                Assert.Equal("4321", workbench.BaiduSiteCount(server.Address, "install.example"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        // A count page the rule finds nothing in gives "-"; a page that is not there gives PR 0.
        [Fact]
        public void CountsAndRanksWithoutDataGiveNoResult()
        {
            server.Page("http://www.baidu.com/s?wd=domain%3Anone.example", "<html><body><p>没有找到</p></body></html>", "gb2312");
            Assert.Equal(AbstractQueryEngine.INFO_NOMATCH_RESULT, new BaiduSite().GetLinkCount("none.example"));
            Assert.Equal(0, GoogleSite.Pagerank.GetPR("none.example", "66.102.9.84"));
        }

        // The keyword rank (also the site monitor's call): plain result links of a non-Google engine.
        [Fact]
        public void KeywordRankFindsSiteInResults()
        {
            server.Page("http://www.baidu.com/s?wd=%B2%E2%CA%D4&rn=100&pn=0",
                Results("http://a.example/", "http://b.example/x.html", "http://www.rank.example/page.html"), "gb2312");
            IQueryEngineSite baidu = new BaiduSite();
            Assert.Equal(3, baidu.GetKeywordRank("测试", 100, "rank.example"));

            DataTable table = baidu.GetSearchResult("测试", 100);
            Assert.Equal("http://b.example/x.html", baidu.GetTop(table, 10)[2]["url"]);

            // The second hundred is fetched from its own offset, and a keyword with '#' is searched whole.
            server.Page("http://search.yahoo.com/search?p=c#&v=web&n=100&b=1", Results("http://a.example/"));
            server.Page("http://search.yahoo.com/search?p=c#&v=web&n=100&b=101", Results("http://b.example/", "http://www.rank.example/"));
            Assert.Equal(102, new YahooEnSite().GetKeywordRank("c#", 200, "rank.example"));
        }

        // A result page without results: no table, and the filter and the top ten stay empty instead of failing.
        [Fact]
        public void KeywordRankWithoutResultsIsEmpty()
        {
            server.Page("http://www.sogou.com/web?query=NOTHING&num=100&page=1", "<html><body><p>没有找到</p></body></html>", "gb2312");
            IQueryEngineSite sogou = new SogouSite();
            DataTable table = sogou.GetSearchResult("nothing", 100);
            Assert.Null(table);
            Assert.Empty(sogou.GetFilterResult(table, "rank.example"));
            Assert.Empty(sogou.GetTop(table, 10));
            Assert.Equal(0, sogou.GetKeywordRank("nothing", 100, "rank.example"));
        }
    
        // Keyword rank view: only the chosen engines are waited for; a block shows the matches and the top ten.
        [Fact]
        public void KeywordRankViewFillsChosenEngineBlock()
        {
            server.Page("http://www.baidu.com/s?wd=%BA%EC%B2%E8&rn=100&pn=0",
                Results("http://tea.example/", "http://www.view.example/cha.html"), "gb2312");
            server.Page("http://www.baidu.com/s?wd=%BA%EC%B2%E8&rn=100&pn=*", Results(), "gb2312");
            RecentKeywordRankItem keyword = new RecentKeywordRankItem { Site = "view.example", Keyword = "红茶" };
            keyword.QueryEngines.Add("百度");
            SeoKeywordRankViewControl view = ViewControl<SeoKeywordRankViewControl>(new SeoKeywordRankContent(keyword));
            Dictionary<string, string> blocks = (Dictionary<string, string>)typeof(SeoKeywordRankViewControl)
                .GetField("keywordContents", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            Assert.Equal(new[] { "baidu" }, blocks.Keys.ToArray());

            view.GetBaiduKeyword();

            Assert.Contains("前 500 条结果中找到 1 条匹配", blocks["baidu"]);
            Assert.Contains(">2</td><td><a target='_blank' href='http://www.view.example/cha.html'>", blocks["baidu"]);
            Assert.Contains("href='http://tea.example/'", blocks["baidu"]);
            Assert.DoesNotMatch("#[a-z_0-9]+#", blocks["baidu"]);
        }

        static void Show(Control view, Func<bool> until)
        {
            using (Form form = new Form())
            {
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.Show();
                for (int i = 0; i < 400 && !until(); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(25);
                }
            }
        }

        // Page keyword analysis: the words of the page's text, most frequent first.
        [Fact]
        public void KeywordAnalysisViewListsWordsByFrequency()
        {
            server.Page("http://analysis.example/", "<html><head><title>茶叶</title></head><body><p>绿茶 红茶 绿茶 茶叶 绿茶</p><script>var x = 1;</script></body></html>");
            Control view = ViewControl<SeoKeywordAnalysisViewControl>(new SeoKeywordAnalysisContent("analysis.example"));
            ListView list = view.Controls.OfType<ListView>().Single();
            Show(view, () => list.Items.Count > 0);

            Assert.Equal("绿茶", list.Items[0].Text);
            Assert.Equal("3", list.Items[0].SubItems[1].Text);
        }

        // Page links analysis: each link with its address, inside or outside the site, and nofollow.
        [Fact]
        public void LinksViewListsLinksOfPage()
        {
            server.Page("http://links.example/dir/", "<html><head></head><body><a href=\"a.html\">内页</a> <a rel=\"nofollow\" href=\"http://other.example/\">外站</a> <a href=\"javascript:void(0)\">x</a></body></html>");
            Control view = ViewControl<SeoLinksViewControl>(new SeoLinksContent("http://links.example/dir/"));
            ListView list = view.Controls.OfType<ListView>().Single();
            Show(view, () => list.Items.Count > 0);

            Assert.Equal(2, list.Items.Count);
            Assert.Equal(new[] { "内页", "http://links.example/dir/a.html", "站内", "" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));
            Assert.Equal(new[] { "外站", "http://other.example/", "站外", "nofollow" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));
        }

        // Friend links: a partner added for the host is kept, and the check tells whether it links back.
        [Fact]
        public void FriendLinksKeepsPartnersAndChecksBackLinks()
        {
            server.Page("http://partner-a.com/", "<html><head></head><body><a href=\"http://friend-test.com/\">朋友</a></body></html>");
            server.Page("http://partner-b.com/", "<html><head></head><body><a href=\"http://else-test.com/\">别人</a></body></html>");
            SeoFriendLinksViewControl view = ViewControl<SeoFriendLinksViewControl>(new SeoFriendLinksContent("www.friend-test.com"));
            view.AddLink("http://partner-a.com/");

            CacheManager<SeoFriendLink>.Instance.Reload();
            Assert.Contains("http://partner-a.com/", FriendLinkManager.GetFriendLink("http://www.friend-test.com/").Links);
            Assert.Equal(SeoFriendLinksViewControl.STATUS_LINKED, SeoFriendLinksViewControl.CheckBackLink("http://partner-a.com/", "www.friend-test.com"));
            Assert.Equal(SeoFriendLinksViewControl.STATUS_NOLINK, SeoFriendLinksViewControl.CheckBackLink("http://partner-b.com/", "www.friend-test.com"));
            Assert.Equal(SeoFriendLinksViewControl.STATUS_ERROR, SeoFriendLinksViewControl.CheckBackLink("http://partner-gone.com/", "www.friend-test.com"));
        }

        // Domain collection from Baidu: every outside link of the ten result pages, one file per keyword.
        [Fact]
        public void BaiduCollectWritesOutsideLinksPerKeyword()
        {
            server.Page("http://www.baidu.com/s?wd=%C2%CC%B2%E8&rn=100&pn=*",
                "<html><body><a href=\"http://www.baidu.com/more\">更多</a><a href=\"http://green.example/\">绿茶网</a></body></html>", "gb2312");
            string dir = Path.Combine(Path.GetTempPath(), "seo-collect-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string words = Path.Combine(dir, "words.txt");
            File.WriteAllText(words, "绿茶\n", System.Text.Encoding.UTF8);

            new BaiduCollectForm().DoSearch(words, Path.Combine(dir, "out"));

            string[] lines = File.ReadAllLines(Path.Combine(dir, "out", "0", "绿茶.txt"));
            Assert.Equal(10, lines.Length);
            Assert.All(lines, l => Assert.Equal("http://green.example/", l));
        }

        // The add-in registers the navigator functions, the content binding, the pads and both toolbars.
        [Fact]
        public void AddInRegistersFunctionsBindingPadsAndToolbars()
        {
            List<string> functions = AddInTree.BuildItems<Valletor.SharpShooter.Core.NavigatorBar.FunctionItemDescriptor>("/SharpShooter/Function", null, false)
                .Select(d => d.getFunction().Name).ToList();
            Assert.Contains("SEO综合查询", functions);
            Assert.Contains("收集域名信息(Baidu)", functions);

            Assert.Contains(AddInTree.BuildItems<ContentBindingDescriptor>("/ValmeTro/ContentBindings", null, false),
                d => d.Binding is SeoContentBinding);
            Assert.Contains(AddInTree.BuildItems<ICSharpCode.SharpDevelop.PadDescriptor>("/SharpDevelop/Workbench/Pads", null, false),
                p => p.Class == typeof(SeoMasterNavigatorPad).FullName);
            ToolStrip toolbar = ToolbarService.CreateToolStrip(null, "/SharpDevelop/ViewContent/SeoKeywordRank/Toolbar");
            Assert.Equal(2, toolbar.Items.Count);
        }

        // A recent list saved through RecentSite goes into its own store.
        [Fact]
        public void RecentLinksSaveIntoOwnStore()
        {
            RecentSite links = RecentManager.RecentLinks;
            links.AddSite("http://recent.example/");
            links.Save();

            Assert.True(File.Exists(Path.Combine(CacheManager<RecentLinks>.Instance.Root, links.ID + ".xml")));
            Assert.False(File.Exists(Path.Combine(CacheManager<RecentSite>.Instance.Root, links.ID + ".xml")));
        }

        // The site value the monitor shows: Alexa traffic figures and Baidu's indexed pages.
        [Fact]
        public void SiteValueEvalCombinesTrafficAndIndexedPages()
        {
            server.Page("http://www.alexa.com/siteinfo/value-test.com", "<html><head></head><body><span id=\"ip\">0.0005</span><span id=\"pvr\">2.5</span><span id=\"lost\">40</span><span id=\"onsite\">5</span><span id=\"searchr\">0.2</span></body></html>");
            server.Page("http://www.baidu.com/s?wd=site%3Awww.value-test.com", "<html><body><span class=\"nums\">约100个</span></body></html>", "gb2312");

            // ip 3000 * pvr 2.5 = 7500 views, 40% lost, 5 on site: 4500 * 5 + 1000 + 100 pages * 5
            Assert.Equal(24000, new AlexaSite().GetSiteValueEval("www.value-test.com"));
        }

        // Ranks: Sogou's reply value; Alexa's global rank, or "0" on a page without it.
        [Fact]
        public void RanksReadFromRankPages()
        {
            server.Page("http://rank.ie.sogou.com/sogourank.php?ur=http://r.example/", "sogourank=7", "gb2312");
            server.Page("http://www.alexa.com/siteinfo/r.example", "<div><img src=\"/images/icons/globe-sm.jpg\" alt=\"Global\" style=\"margin-bottom:-2px;\"/> 12,345</div>");
            server.Page("http://www.alexa.com/siteinfo/bad.example", "<div>no rank</div>");

            Assert.Equal("7", ((IRank)new SogouSite()).GetRank("r.example"));
            Assert.Equal("12345", ((IRank)new AlexaSite()).GetRank("r.example"));
            Assert.Equal("0", ((IRank)new AlexaSite()).GetRank("bad.example"));
        }
    
        // Menu commands: the navigator pad is shown in the workbench, a web link opens a browser view.
        [Fact]
        public void CommandsShowNavigatorPadAndOpenWebPage()
        {
            WorkbenchSingleton.InitializeWorkbench();
            new NavigatorCommand().Run();
            new WebSharpSeo().Run();

            Assert.NotNull(WorkbenchSingleton.Workbench.GetPad(typeof(SeoMasterNavigatorPad)).PadContent.Control.Parent);
            Assert.Equal("http://www.seotool.example/", WorkbenchSingleton.Workbench.ViewContentCollection.OfType<ICSharpCode.SharpDevelop.BrowserDisplayBinding.BrowserPane>().Last().TitleName);
        }

        // Domain collection from Google: the links of ten result pages of each keyword of the word file.
        [Fact]
        public void GoogleCollectWritesLinksPerKeyword()
        {
            server.Page("http://www.google.com/search?q=oolong&num=100&start=*",
                "<html><body><a href=\"http://www.google.com/intl\">g</a><a href=\"/search?q=cache:x\">快照</a><a href=\"http://oolong.example/\">乌龙</a></body></html>");
            Directory.CreateDirectory("c:/domainlist_google/0"); // under MONO_IOMAP=all the fixed c:\ paths land in ./c:/
            File.WriteAllText(@"c:\ciku_google.txt", "oolong\n", System.Text.Encoding.UTF8);

            new CollectGoogleCNSiteFunction().DoSearch();

            string[] lines = File.ReadAllLines(@"c:\domainlist_google\0\oolong.txt").Where(l => l != "").ToArray();
            Assert.Equal(10, lines.Length);
            Assert.All(lines, l => Assert.Equal("http://oolong.example/", l));
        }
    }
}
