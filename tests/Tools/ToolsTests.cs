using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Tests.Kinds;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.ValmeTro.Measure;
using Xunit;

namespace Tests.Tools
{
    // The keyword tools, toolbox, batch queries and charts of the site monitor's main window,
    // opened through its menu handlers; pages come from a local server through the default proxy.
    [Collection("Measure")]
    public class ToolsTests : IDisposable
    {
        readonly Tests.Seo.SeoServer server = new Tests.Seo.SeoServer();
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        readonly MainForm form;
        readonly string dir = Path.Combine(Path.GetTempPath(), "tools" + Guid.NewGuid().ToString("N"));

        public ToolsTests()
        {
            WebRequest.DefaultWebProxy = new WebProxy(server.Address);
            Settings.Default.Reset();
            Settings.Default.SiteList = new List<SiteInfo>();
            Settings.Default.IsRegister = false;
            form = new MainForm();
            SqliteHelper.DataDirectory = dir;
            Program.MainForm = form;
            form.Show();
            AddSite("工具", "tools.example", "鞋子");
        }

        public void Dispose()
        {
            Call("btnCloseApplication_Click", null, EventArgs.Empty);
            form.Dispose();
            WebRequest.DefaultWebProxy = proxy;
            server.Dispose();
            try { Directory.Delete(dir, true); } catch { }
        }

        object Call(string handler, params object[] args)
        {
            return typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(field);
        }

        // Closes the next modal window of type T after letting answer set it up.
        static void When<T>(Action<T> answer) where T : Form
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x.Modal);
                if (f == null) return;
                t.Stop();
                answer(f);
            };
            t.Start();
        }

        // Answers OK to the next message boxes (up to count of them).
        static void WhenMessageBox(DialogResult answer = DialogResult.OK, int count = 1)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name.Contains("MessageBox") && x.DialogResult == DialogResult.None);
                if (f == null) return;
                f.DialogResult = answer;
                if (--count == 0) t.Stop();
            };
            t.Start();
        }

        void AddSite(string name, string host, string keywords)
        {
            When<EditSiteForm>(f => { f.NameText = name; f.HostText = host; f.SiteKeyword = keywords; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
        }

        // Opens the tool through its menu handler, queries and gives the rows of its result list.
        List<string[]> Tool<T>(string handler, string input, string keywords = null) where T : ToolForm
        {
            Call(handler, null, EventArgs.Empty);
            T tool = Application.OpenForms.OfType<T>().Last();
            if (input != null) Get<TextBox>(tool, "txtInput").Text = input;
            if (keywords != null) Get<TextBox>(tool, "txtKeyword").Text = keywords;
            tool.RunQuery();
            List<string[]> rows = Get<ListView>(tool, "lvResult").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
            tool.Close();
            return rows;
        }

        const string Page = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>鞋子专卖</title><meta name=\"keywords\" content=\"鞋子,运动鞋\"><meta name=\"description\" content=\"卖鞋\">" +
            "<link rel=\"stylesheet\" href=\"/s.css\"><style>b{background:url(bg.png)}</style></head><body><h1>好鞋</h1><p>鞋子 鞋子，运动 鞋子。</p>" +
            "<a href=\"/a.html\">甲</a><a href=\"/gone.html\">乙</a><a href=\"http://other.example/\">外</a><img src=\"x.gif\"></body></html>";

        [Fact]
        public void KeywordDensityAndEvaluationReadThePage()
        {
            server.Page("http://tools.example/", Page);
            string[] density = Assert.Single(Tool<KeywordDensityForm>("关键词密度查询ToolStripMenuItem_Click", null));
            Assert.Equal(new[] { "鞋子", "4" }, density.Take(2));
            string[] eval = Assert.Single(Tool<KeywordEvaluateForm>("关键词优化评估ToolStripMenuItem_Click", null));
            Assert.Equal(new[] { "鞋子", "有", "有", "无", "无" }, eval.Take(5));
        }

        [Fact]
        public void KeywordValueAndLongTailReadBaiduResults()
        {
            server.Page("http://www.baidu.com/s?wd=*", "<html><body><div>百度为您找到相关结果约<span>1,000</span>个</div><div id=\"rs\"><a href=\"/s?wd=1\">红色鞋子</a><a href=\"/s?wd=2\">鞋子</a></div></body></html>", "gb2312");
            Assert.Equal(new[] { "鞋子", "0", "1000", "0" }, Assert.Single(Tool<KeywordValueForm>("关键词价值评估ToolStripMenuItem_Click", null)));
            Assert.Equal(new[] { "鞋子", "红色鞋子" }, Assert.Single(Tool<KeywordLongTailForm>("长尾关键词挖掘ToolStripMenuItem_Click", null)));
        }

        [Fact]
        public void HotKeywordsAreThePagesMostFrequentPhrases()
        {
            server.Page("http://tools.example/", Page);
            Call("热门关键词ToolStripMenuItem_Click", null, EventArgs.Empty);
            HotKeywordForm hot = Application.OpenForms.OfType<HotKeywordForm>().Last();
            ListView words = Get<ListView>(hot, "lvKeyword");
            for (int i = 0; i < 100 && words.Items.Count == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            Assert.Equal(new[] { "鞋子", "3" }, words.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
            Assert.True(words.Visible);
            hot.Close();
        }

        [Fact]
        public void WholeSitePrListsTheSitesPagesAndDeadLinks()
        {
            server.Page("http://tools.example/", Page);
            server.Page("http://tools.example/a.html", "a");
            server.Page("http://toolbarqueries.google.com/tbr?*", "Rank_1:1:4");
            List<string[]> rows = Tool<PrForm>("整站PRToolStripMenuItem_Click", null);
            Assert.Equal(new[] { "http://tools.example/", "http://tools.example/a.html", "http://tools.example/gone.html" }, rows.Select(r => r[0]));
            Assert.Equal(new[] { "4", "正常" }, rows[1].Skip(1));
            Assert.Equal("死链", rows[2][2]);
        }

        [Fact]
        public void DeadLinkCheckCrawlsTheSiteFromTheCommand()
        {
            server.Page("http://tools.example/", Page);
            server.Page("http://tools.example/a.html", "<a href=\"b.html\">b</a>");
            server.Page("http://tools.example/b.html", "<a href=\"/gone.html\">x</a><a href=\"/lost.html\">y</a><a href=\"/c.html\">c</a>");
            server.Page("http://tools.example/c.html", "<a href=\"/deeper.html\">z</a>");
            SchemaCommand.Find("prdlcheck").Execute(new Uri("prdlcheck:"), Get<UIContext>(form, "uicontext"));
            PrDeadLinkCheckForm check = Application.OpenForms.OfType<PrDeadLinkCheckForm>().Last();
            List<string> dead = null;
            check.FormClosing += delegate { dead = Get<ListView>(check, "lvDeadLinks").Items.Cast<ListViewItem>().Select(i => i.Text).ToList(); };
            // The home row's details can be shown.
            Get<ListView>(check, "lvLinks").Items[0].Selected = true;
            typeof(PrDeadLinkCheckForm).GetMethod("lvLinks_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(check, new object[] { null, EventArgs.Empty });
            Assert.Equal(Get<ListView>(check, "lvLinks").Items[0].Text, Get<TextBox>(check, "txtDeadLinkUrl").Text);
            Assert.Equal(new[] { "0", "3" }, new[] { Get<Label>(check, "lblInLinks").Text, Get<Label>(check, "lblOutLinks").Text });
            // An emptied thread box counts as its default; a pause holds the run until it is resumed.
            Get<TextBox>(check, "txtThreadCount").Text = "";
            Get<Button>(check, "btnStart").PerformClick();
            Get<Button>(check, "btnPause").PerformClick();
            for (int i = 0; i < 6; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            Get<Button>(check, "btnPause").PerformClick();
            for (int i = 0; i < 200 && dead == null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            // lost.html is only linked from b.html, two levels below the home
            Assert.Contains("http://tools.example/lost.html", dead);
            Assert.Single(dead, "http://tools.example/gone.html");
            // c.html lies below the depth of 3 pages, so it is checked but not crawled.
            Assert.DoesNotContain("http://tools.example/deeper.html", dead);
        }

        [Fact]
        public void PageAnalysisAccessAndCssImages()
        {
            server.Page("http://tools.example/", Page);
            server.Page("http://tools.example/s.css", "a{background:url('img/a.gif')}");
            Dictionary<string, string> info = Tool<InfoForm>("网页全面分析ToolStripMenuItem_Click", null).ToDictionary(r => r[0], r => r[1]);
            Assert.Equal("鞋子专卖", info["标题"]);
            Assert.Equal("2", info["站内链接"]);
            Assert.Equal("1(1)", info["图片(无alt)"]);
            List<string[]> access = Tool<AccessForm>("accessToolStripMenuItem_Click", null);
            Assert.StartsWith("200", access[0][1]);
            Assert.StartsWith("404", access[1][1]);
            Assert.Equal(new[] { "http://tools.example/bg.png", "http://tools.example/img/a.gif" }, Tool<SiteTrialForm>("从CSSToolStripMenuItem_Click", null).Select(r => r[0]));
        }

        [Fact]
        public void WhoisAndBatchAddedDomainsKeepTheirRecords()
        {
            server.Page("http://reg.registrar.example/info-domain.php?domain=tools.example",
                "<?xml version=\"1.0\" encoding=\"gb2312\"?><domain><RegistrantName>张三</RegistrantName><ExpirationDate>2030-01-01</ExpirationDate></domain>", "gb2312");
            server.Page("http://tools.example/", Page);
            Assert.Contains(new[] { "注册人", "张三" }, Tool<WhoisForm>("wHOISToolStripMenuItem_Click", null));
            string group = Guid.NewGuid().ToString("N");
            DomainManager.Instance.Groups.Add(new DomainGroup { Name = group });
            Call("域名批量管理器ToolStripMenuItem_Click", null, EventArgs.Empty);
            DomainForm manager = Application.OpenForms.OfType<DomainForm>().Last();
            When<BatchAddDomainInfoForm>(f =>
            {
                Get<ComboBox>(f, "cbGroups").Text = group;
                Get<TextBox>(f, "txtDomain").Text = "http://tools.example/\r\nnot-a-domain";
                Get<CheckBox>(f, "cbAutoGetDetail").Checked = true;
                WhenMessageBox(DialogResult.Yes);
                // The handler itself: under Mono the button's own DialogResult would close the dialog at once.
                f.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
            });
            manager.AddDomains();
            string[] row = Get<ListView>(manager, "lvDomains").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text).ToArray()).Single(r => r[0] == group);
            Assert.Equal(new[] { group, "tools.example", "", "鞋子专卖", new DateTime(2030, 1, 1).ToShortDateString() }, row);
            DomainInfo kept = DomainInfoCol.GetDomainGroup(group).Single();
            Assert.Equal("鞋子专卖", kept.site_name);
            manager.Close();
        }

        [Fact]
        public void AnEmptyInputIsRefused()
        {
            WhenMessageBox();
            Assert.Empty(Tool<InfoForm>("网页全面分析ToolStripMenuItem_Click", ""));
        }

        [Fact]
        public void KeywordEditorKeepsTheSitesKeywords()
        {
            Call("menuKeyword_Click", null, EventArgs.Empty);
            KeywordEditForm editor = Application.OpenForms.OfType<KeywordEditForm>().Last();
            Get<TextBox>(editor, "txtKeywords").Text = "鞋子\r\n球鞋";
            Get<Crownwood.DotNetMagic.Controls.ButtonWithStyle>(editor, "btnOK").PerformClick();
            Assert.Equal("鞋子\r\n球鞋", form.CurrentSite.Keywordlist);
            Assert.Contains(form.StatForm.MeasureManager.MeasureItemList, mi => mi.Key == KeywordRank.BuildMeasureName("tools.example", "球鞋"));
        }

        [Fact]
        public void KeywordRankReportExportsTheKeptRanks()
        {
            MeasureItem rank = form.StatForm.MeasureManager.MeasureItemList.First(mi => mi.Key == KeywordRank.BuildMeasureName("tools.example", "鞋子"));
            MeasureManager.Persistence.NewDailyRecord(rank.Param, 7, DateTime.Today);
            Call("关键词排名报表ToolStripMenuItem_Click", null, EventArgs.Empty);
            Form report = Application.OpenForms.Cast<Form>().Last(f => f.Name == "BatchExportKeywordRankForm");
            TreeNode site = Assert.Single(Get<TreeView>(report, "tvSites").Nodes[0].Nodes.Cast<TreeNode>());
            site.Checked = true;
            Get<CheckBox>(report, "cbBaidu").Checked = true;
            string dir = Path.Combine(Path.GetTempPath(), "report" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            report.GetType().GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(report, dir);
            WhenMessageBox();
            Get<Button>(report, "btnExport").PerformClick();
            Assert.Contains("tools.example,鞋子,百度,7", File.ReadAllText(Directory.GetFiles(dir).Single()));
        }

        // Runs a batch menu with that input and lets the engine's item finish.
        void Batch(string handler, string input)
        {
            When<FrmBatchQuery>(f => { f.BatchQueryStr = input; f.DialogResult = DialogResult.OK; });
            Call(handler, null, EventArgs.Empty);
            for (int i = 0; i < 40; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        }

        [Fact]
        public void BatchQueryRefusesAnEmptyInputAndAddsTheGivenSites()
        {
            Batch("批量查询综合指标ToolStripMenuItem_Click", "");
            Assert.Null(Get<Timer>(form, "timerStatus").Tag);
            // The added sites' whois lookups find their records (a failed one stops its refresh with an error box).
            server.Page("http://reg.registrar.example/*", "<domain><ExpirationDate>2030-01-01</ExpirationDate></domain>", "gb2312");
            Batch("批量查询综合指标ToolStripMenuItem_Click", "batch.example\r\nhttp://www.more.example/a.html");
            Assert.NotNull(form.StatForm.SiteManager.FindHost("batch.example"));
            Assert.NotNull(form.StatForm.SiteManager.FindHost("more.example"));
            // The added sites' measures are refreshed, not only their keywords; the test waits until they are done.
            List<MeasureItem> added = form.StatForm.MeasureManager.MeasureItemList.FindAll(mi => mi.Host == "batch.example" || mi.Host == "more.example");
            MeasureState state;
            for (int i = 0; i < 200 && !added.All(mi => form.StatForm.MeasureManager.ItemStateList.TryGetValue(mi, out state) && state != MeasureState.正在刷新数据); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.All(added, mi => Assert.True(form.StatForm.MeasureManager.ItemStateList.ContainsKey(mi)));
        }

        [Fact]
        public void SiteBatchQueriesRefreshWhatTheirNamesSay()
        {
            server.Page("http://tools.example/", Page);
            When<Valletor.ValmeTro.Utility.InputBoxForm>(f => { foreach (Control c in f.Controls) if (c is TextBox) c.Text = "http://partner.example"; f.DialogResult = DialogResult.OK; });
            WhenMessageBox();
            SchemaCommand.Find("addfriendlinkbatch").Execute(new Uri("addfriendlinkbatch:"), Get<UIContext>(form, "uicontext"));
            foreach (string[] batch in new[] { new[] { "vIP批量查询友链监控ToolStripMenuItem_Click", "友链跟踪" },
                new[] { "vIP批量查询网站防篡改ToolStripMenuItem_Click", "防篡改监控" }, new[] { "vIP批量自动提取关键词ToolStripMenuItem_Click", "网站关键词" } })
            {
                Batch(batch[0], "tools.example");
                Assert.Contains(form.StatForm.MeasureManager.ItemStateList.Keys, mi => mi.Host == "tools.example" && mi.Name == batch[1]);
            }
            Assert.Equal("鞋子 运动鞋", form.CurrentSite.MixedKeyword);
            // Left-clicking a site without its own keyword mixes the extracted keywords again.
            form.CurrentSite.Keywordlist = null;
            form.CurrentSite.MixedKeyword = null;
            Call("tvSiteList_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(new TreeNode { Tag = form.CurrentSite }, MouseButtons.Left, 1, 0, 0));
            Assert.Contains("鞋子", form.CurrentSite.MixedKeyword);
            foreach (Form f in Application.OpenForms.OfType<AllChangeRecordForm>().ToList()) f.Close();
        }

        [Fact]
        public void BatchDeleteRemovesTheListedSites()
        {
            Batch("批量删除站点ToolStripMenuItem_Click", "tools.example");
            Assert.Empty(form.StatForm.SiteManager.SiteList);
        }

        [Fact]
        public void ChartsShowKeptValuesAndInventNoneWithoutData()
        {
            Assert.Equal("[]", form.GetKeywordData(form.CurrentSite, "鞋子", 0));
            Assert.Equal("[]", Call("GetKeywordRankAdvView"));
            MeasureItem rank = form.StatForm.MeasureManager.MeasureItemList.First(mi => mi.Key == KeywordRank.BuildMeasureName("tools.example", "鞋子"));
            MeasureManager.Persistence.NewDailyRecord(rank.Param, 3, DateTime.Today);
            Assert.Equal("[[10,3]]", form.GetKeywordData(form.CurrentSite, "鞋子", 0));
            MeasureItem index = form.StatForm.MeasureManager.MeasureItemList.First(mi => mi.Key == BaiduKeyword.BuildMeasureName("tools.example", "鞋子"));
            MeasureManager.Persistence.NewDailyRecord(index.Param, 1200, DateTime.Today);
            Assert.Equal("[[0,1200]]", form.GetKeywordData(form.CurrentSite, "鞋子", 1));
            form.ShowChart(rank);
            FrmIntellChart chart = Application.OpenForms.OfType<FrmIntellChart>().Last();
            Assert.Equal("3", Assert.Single(chart.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()).SubItems[1].Text);
        }

        [Fact]
        public void RelatedKeywordsViewQueriesTheTypedKeywords()
        {
            Valletor.ValmeTro.SmartCollector.CollectorSetting.DataFolder = dir;
            Valletor.ValmeTro.SmartCollector.Webutil.Proxy = new Uri(server.Address).Authority;
            Valletor.ValmeTro.SmartCollector.KeywordInfo.SearchUrl = "http://search.example/search?q=";
            server.Page("http://search.example/search?q=%e9%9e%8b%e5%ad%90", "<div>About 2,000 results</div>");
            KeywordsViewForm view = new KeywordsViewForm();
            view.Show();
            view.Controls.Find("txtKeywords", true)[0].Text = "鞋子";
            ToolStrip strip = (ToolStrip)view.Controls.Find("toolStrip", true)[0];
            strip.Items.Cast<ToolStripItem>().First(i => i.Text == "查询").PerformClick();
            ListView list = (ListView)view.Controls.Find("lvKeyword", true)[0];
            for (int i = 0; i < 100 && !(list.Items.Count == 1 && list.Items[0].SubItems.Count > 2); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            Assert.Equal("2000", list.Items[0].SubItems[2].Text);
            view.Close();
        }

        [Fact]
        public void BaiduCookieMenuLogsOnAndKeepsTheSessionCookie()
        {
            // The account pages answer with the session cookie.
            System.Net.Sockets.TcpListener baidu = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            baidu.Start();
            string site = "http://127.0.0.1:" + ((IPEndPoint)baidu.LocalEndpoint).Port + "/";
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                        using (System.Net.Sockets.TcpClient c = baidu.AcceptTcpClient())
                        using (System.Net.Sockets.NetworkStream stream = c.GetStream())
                        {
                            StreamReader reader = new StreamReader(stream);
                            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                            byte[] head = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nSet-Cookie: ab_sr=1.abc; path=/\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy(server.Address, true);
            string[] keys = { "BaiduAnalysisUrl", "BaiduBfbUrl", "BaiduLogonName", "BaiduCookie", "BaiduAccountValid" };
            object[] kept = keys.Select(k => Settings.Default[k]).ToArray();
            Settings.Default.BaiduAnalysisUrl = site + "logon";
            Settings.Default.BaiduBfbUrl = site + "bfb";
            Settings.Default.BaiduLogonName = "u";
            // The account was valid before: the fetched cookie replaces the kept one.
            Settings.Default.BaiduAccountValid = true;
            string file = Path.Combine(Application.StartupPath, "baidu.cookie");
            File.Delete(file);
            try
            {
                WhenMessageBox();
                Call("重新获取BaiduCookieToolStripMenuItem_Click", null, EventArgs.Empty);
                uint version;
                Assert.StartsWith("ab_sr=1.abc", CookieManager.GetBaiduCookieValue(out version));
                Assert.Equal(CookieManager.GetBaiduCookieValue(out version), Settings.Default.BaiduCookie);
                Assert.NotNull(form.StatForm.TrendGetter);
            }
            finally
            {
                baidu.Stop();
                File.Delete(file);
                for (int i = 0; i < keys.Length; i++) Settings.Default[keys[i]] = kept[i];
            }
        }
    }
}
