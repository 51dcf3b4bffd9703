using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.Core.Services;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.SmartCollector;
using Xunit;

namespace Tests.Collector
{
    class CollectorMessages : IMessageService
    {
        public readonly List<string> Shown = new List<string>();
        public void ShowError(string message) { Shown.Add(message); }
        public void ShowException(Exception ex, string message) { Shown.Add(message + ex); }
        public void ShowWarning(string message) { Shown.Add(message); }
        public bool AskQuestion(string question, string caption) { Shown.Add(question); return true; }
        public string ShowInputBox(string caption, string dialogText, string defaultValue) { return null; }
        public void ShowMessage(string message, string caption) { Shown.Add(message); }
    }

    public class CollectorTests : IDisposable
    {
        const string Article = "<html><head><title>苹果发布新品</title></head><body><p>2026-12-01 10:00</p><p>苹果今天发布了新品。<a href=\"http://news.example/other.html\">相关</a></p></body></html>";
        readonly Tests.Seo.SeoServer server = new Tests.Seo.SeoServer();

        /// <summary>The local server as a proxy address (127.0.0.1:port).</summary>
        string Proxy { get { return new Uri(server.Address).Authority; } }
        readonly IMessageService oldMessages = ServiceManager.Instance.MessageService;
        readonly CollectorMessages messages = new CollectorMessages();

        public CollectorTests()
        {
            CollectorSetting.DataFolder = Path.Combine(Path.GetTempPath(), "collector-" + Guid.NewGuid().ToString("N"));
            ServiceManager.Instance.MessageService = messages;
            server.Page("http://news.example/search?q=%e8%8b%b9%e6%9e%9c", "<a href=\"/article/1.html\">苹果发布新品</a> <a href=\"/about.html\">关于</a>");
            server.Page("http://news.example/article/1.html", Article);
        }

        public void Dispose()
        {
            ServiceManager.Instance.MessageService = oldMessages;
            server.Dispose();
        }

        CollectorSite Site()
        {
            var site = new SiteConfig { Name = "myblog", BaseUriString = "http://blog.example/xmlrpc.php", Username = "u", Password = "p", UseProxy = Proxy };
            site.Columns.Add(new SiteColumn { Id = "c1", Name = "新闻", Domain = "myblog" });
            site.SaveToDisk("m_site_" + site.ID, "m_site", CollectorSetting.SiteFolder);
            return site;
        }

        static ColumnConfig Column()
        {
            return new ColumnConfig { ColumnID = "c1", ColumnName = "新闻", EntryUrl = "http://news.example/search?q={0}", Keywords = "苹果", UrlPattern = "/article/" };
        }

        static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
        }

        // Answers the first open form of type T with fill, e.g. typing into its boxes and clicking OK.
        static void Answer<T>(Action<T> fill, Func<T, bool> which = null) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(which ?? (f => true));
                if (form == null) return;
                timer.Stop();
                fill(form);
            };
            timer.Start();
        }

        static void Type(Form form, string box, string text) { form.Controls.Find(box, true)[0].Text = text; }

        static string Reply(string postId)
        {
            return "<?xml version=\"1.0\"?><methodResponse><params><param><value><string>" + postId + "</string></value></param></params></methodResponse>";
        }

        [Fact]
        public void CollectorRunnerCollectsArticlesOfKeyword()
        {
            using (var runner = new CollectorRunner(Column(), Site()))
            {
                runner.Show();
                runner.StartToCollect();
                WaitFor(() => LocalDocument.Instance.Load("http://news.example/article/1.html") != null && runner.Controls.Find("btnStart", true)[0].Enabled);

                NewsDocument doc = LocalDocument.Instance.Load("http://news.example/article/1.html");
                Assert.Equal("苹果发布新品", doc.Title);
                Assert.Equal("2026-12-01 10:00", doc.publishTime);
                Assert.Contains("苹果今天发布了新品。相关", doc.Content);
                Assert.Null(LocalDocument.Instance.Load("http://news.example/about.html"));
                Assert.Equal(1, ((ListView)runner.Controls.Find("lvDocumentList", true)[0]).Items.Count);
                // the keyword goes into the entry address encoded and is shown as typed
                Assert.Equal("苹果", runner.Controls.Find("txtKeywords", true)[0].Text);
            }
        }

        [Fact]
        public void EntryPageThatFailsToLoadIsReported()
        {
            ColumnConfig config = Column();
            config.EntryUrl = "http://news.example/missing?q={0}";
            var events = new List<CollectEventArgs>();
            var context = new CollectRunnerContext { KeywordProvider = config.GetNextKeyword, KeywordsCountProvider = () => 1 };
            Valletor.ValmeTro.SmartCollector.Collector.CollectDocuments(config, Site(), context, (s, e) => events.Add(e));
            Assert.False(events.Single().Succeessed);
            Assert.Contains("http://news.example/missing?q=苹果", events.Single().Message);
        }

        [Fact]
        public void PublishColumnPostsItsArticlesByXmlRpcOnce()
        {
            Site();
            server.Post = body => Reply("42");
            NewsDocument doc = new NewsDocument { Url = "http://news.example/article/1.html", Title = "苹果发布新品", Content = "正文", SiteName = "myblog", ColumnID = "c1" };
            LocalDocument.Instance.Save(doc);

            new SiteColumn { Id = "c1", Domain = "myblog" }.PublishMe();
            new SiteColumn { Id = "c1", Domain = "myblog" }.PublishMe();

            string post = server.Posts.Single();
            Assert.Contains("<methodName>metaWeblog.newPost</methodName>", post);
            Assert.Contains("<string>苹果发布新品</string>", post);
            Assert.Equal(NewsDocument.STATUS_POST_DOCUMENT, LocalDocument.Instance.Load(doc.Url).Status);
            Assert.Equal("42", LocalDocument.Instance.Load(doc.Url).PostID);
        }

        [Fact]
        public void PublishRefusedByEndpointFails()
        {
            server.Post = body => "<?xml version=\"1.0\"?><methodResponse><fault><value><struct><member><name>faultCode</name><value><int>403</int></value></member><member><name>faultString</name><value><string>用户名或密码错误</string></value></member></struct></value></fault></methodResponse>";
            NewsDocument doc = new NewsDocument { Url = "http://news.example/article/1.html", Title = "t", Content = "c", SiteName = "myblog" };

            Assert.Equal(PublishStatus.Fail, Utility.PublishDocument(Column(), Site(), doc));
            Assert.Equal(NewsDocument.STATUS_COLLECTED, doc.Status);
        }

        [Fact]
        public void SiteCommandsCreateEditAndShowSites()
        {
            WorkbenchSingleton.InitializeWorkbench();
            var pad = new SmartCollectorPad();
            WorkbenchSingleton.Workbench.ShowView(pad);

            Answer<SiteConfigForm>(f => { Type(f, "txtName", "site1"); Type(f, "txtColumns", "新闻|http://news.example/search?q={0}|苹果"); ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); });
            new NewSiteCommand().Run();
            var sites = (ValletorResFolder)SmartCollectorPad.Workspace.Namespace.Nodes[0];
            var node = (ValletorRes<SiteConfig>)sites.Nodes.Single(n => n.Label == "site1");
            SiteConfig saved = SiteConfig.Load(Path.Combine(node.DirectoryName, node.File + ".xml"));
            Assert.Equal("苹果", saved.Columns.Single().LoadConfig(saved).Keywords);

            Answer<SiteConfigForm>(f => { Type(f, "txtName", "site2"); ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); });
            new EditSiteCommand { Owner = node }.Run();
            Assert.Equal("site2", node.Label);
            Assert.Equal("site2", SiteConfig.Load(Path.Combine(node.DirectoryName, node.File + ".xml")).Name);

            new ShowCollectorWorkspaceCommand { Owner = node }.Run();
            var view = WorkbenchSingleton.Workbench.ViewContentCollection.OfType<SmartCollectorPad>().Last();
            Assert.Equal("site2[网站工作区]", view.TitleName);
            Assert.Equal("site2", ((TreeView)view.Control.Controls[0]).Nodes.Cast<TreeNode>().Single().Text);
            Assert.Empty(messages.Shown);
        }

        static void LoadAddIns()
        {
            foreach (string name in new[] { "Valletor.ValmeTro.SmartCollector.addin", "ValmeTro.HtmlDataSource.addin" })
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
                if (!AddInTree.AddIns.Any(a => a.FileName == Path.GetFullPath(file)))
                    AddInTree.InsertAddIn(AddIn.Load(file));
            }
            WorkbenchSingleton.InitializeWorkbench();
            ((Form)WorkbenchSingleton.Workbench).Show();
        }

        static DraftViewControl OpenDraftBox()
        {
            LoadAddIns();
            return (DraftViewControl)DraftCommand.ShowDraft(new DraftContent()).Control;
        }

        /// <summary>Clicks the tool strip item of that name or text.</summary>
        static void Click(Control control, string button)
        {
            foreach (Control child in control.Controls)
            {
                ToolStrip strip = child as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem item in strip.Items)
                        if (item.Name == button || item.Text == button) item.PerformClick();
                }
                else Click(child, button);
            }
        }

        [Fact]
        public void DraftBoxCollectsKeywordsAndPublishes()
        {
            CollectControlCommands.LastCollectorSite = Site().Name;
            new ContentSettings().SetValue(ContentSettings.COLLECTPOINTS_KEY, "http://news.example/search?q={keyword}");
            server.Post = body => Reply("7");
            DraftViewControl draft = OpenDraftBox();
            ListView documents = (ListView)draft.Controls.Find("lvDocumentList", true)[0];

            Type(draft.FindForm(), "txtKeywords", "苹果");
            Click(draft, "btnSaveKeywords");
            Click(draft, "btnStart");
            // the list is drawn again from the draft when the collection ends
            WaitFor(() => draft.Controls.OfType<StatusStrip>().Single().Items["lblDraftCounter"].Text == "草稿箱:1");
            Assert.Equal("苹果发布新品", documents.Items[0].Text);
            Assert.Equal("1", ((ListView)draft.Controls.Find("lvKeywords", true)[0]).Items[0].SubItems[1].Text);

            Click(draft, "btnPublish");
            WaitFor(() => documents.Items[0].Checked);
            Assert.Contains("<string>苹果发布新品</string>", server.Posts.Single());
            Assert.True(((NewsDocument)documents.Items[0].Tag).IsPublished);
        }

        // Each keyword's row counts its own articles; 重排 shows the draft's new order (newest first).
        [Fact]
        public void DraftBoxCountsEachKeywordAndShowsTheReorderedList()
        {
            server.Page("http://news.example/search?q=%e5%92%96%e5%95%a1", "<a href=\"/article/2.html\">咖啡</a>");
            server.Page("http://news.example/article/2.html", "<html><head><title>咖啡涨价</title></head><body><p>2027-01-05 09:00</p></body></html>");
            CollectControlCommands.LastCollectorSite = Site().Name;
            new ContentSettings().SetValue(ContentSettings.COLLECTPOINTS_KEY, "http://news.example/search?q={keyword}");
            DraftViewControl draft = OpenDraftBox();
            ListView documents = (ListView)draft.Controls.Find("lvDocumentList", true)[0];

            Type(draft.FindForm(), "txtKeywords", "苹果\r\n咖啡");
            Click(draft, "btnSaveKeywords");
            Click(draft, "btnStart");
            // the list is drawn again from the draft when the collection ends
            WaitFor(() => draft.Controls.OfType<StatusStrip>().Single().Items["lblDraftCounter"].Text == "草稿箱:2");
            ListView keywords = (ListView)draft.Controls.Find("lvKeywords", true)[0];
            Assert.Equal(new[] { "1", "1" }, keywords.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

            Click(draft, "btnOrder");
            Assert.Equal(new[] { "咖啡涨价", "苹果发布新品" }, documents.Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        // 采集来源内容过滤 opens the rule of the keyword's collect point, also of a point without a path.
        [Fact]
        public void CollectSourceFilterOpensTheRuleOfThePoint()
        {
            CollectControlCommands.LastCollectorSite = Site().Name;
            new ContentSettings().SetValue(ContentSettings.COLLECTPOINTS_KEY, "http://news.example");
            ContentUtil.SaveDraft(new Draft { Keywords = "苹果" });
            DraftViewControl draft = OpenDraftBox();
            ListView keywords = (ListView)draft.Controls.Find("lvKeywords", true)[0];
            keywords.Items[0].Selected = true;
            string title = null;
            Answer<CollectSourceRange>(f => { title = f.Text; f.Close(); });
            keywords.ContextMenuStrip.Items[1].PerformClick();
            Assert.Equal("采集来源：news.example", title);
        }

        [Fact]
        public void DraftBoxShowsWhyPublishingFailed()
        {
            CollectControlCommands.LastCollectorSite = Site().Name;
            server.Post = body => "<?xml version=\"1.0\"?><methodResponse><fault><value><struct><member><name>faultCode</name><value><int>1</int></value></member><member><name>faultString</name><value><string>站点已关闭</string></value></member></struct></value></fault></methodResponse>";
            var stored = new Draft { Keywords = "a,b,c" };
            stored.Documents.Add(new NewsDocument { Url = "http://news.example/article/1.html", Title = "t", Content = "c" });
            ContentUtil.SaveDraft(stored);
            DraftViewControl draft = OpenDraftBox();

            Click(draft, "btnPublish");
            WaitFor(() => server.Posts.Count == 1);
            Thread.Sleep(500);
            ListView keywords = (ListView)draft.Controls.Find("lvKeywords", true)[0];
            keywords.Items[2].Selected = true;
            string reason = null;
            Answer<AlertDialog>(f => { reason = f.Controls.OfType<TextBox>().Single().Text; f.Close(); });
            keywords.ContextMenuStrip.Items[2].PerformClick();
            Assert.Contains("站点已关闭", reason);
        }

        [Fact]
        public void PublishFormPublishesCurrentGroup()
        {
            Site();
            server.Post = body => Reply("9");
            LocalDocument.Instance.Save(new NewsDocument { Url = "http://news.example/article/1.html", Title = "分组文章", Content = "c", SiteName = "myblog", ColumnID = "c1" });
            CollectorSetting.WorkingCollector = "myblog";
            using (var form = new PublishForm())
            {
                form.ShowList();
                form.Show();
                ListView modules = (ListView)form.Controls.OfType<ListView>().Single();
                modules.Items[0].Focused = true;
                modules.Items[0].Selected = true;
                form.Controls.OfType<Button>().Single(b => b.Text == "发布当前分组").PerformClick();
            }
            Assert.Contains("<string>分组文章</string>", server.Posts.Single());
            Assert.Empty(OutputNode.CurrentGroup());
        }

        [Fact]
        public void RecommendedKeywordsBecomeLinks()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/recommend.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "苹果|http://a.example/\r\n");
            try {
                RecommendManager.Instance.Init();
                Assert.Equal("<p title=\"苹果\"><a href=\"http://a.example/\">苹果</a>手机，苹果</p>", RecommendManager.Instance.ProcessHtml("<p title=\"苹果\">苹果手机，苹果</p>", null));
            } finally {
                File.Delete(file);
            }
        }

        /// <summary>The licence service's stand-in on 127.0.0.1 (it refuses), reached through ValmeTro.AuthService.Url.</summary>
        static ValmeTro.AuthService.AuthServiceStandIn RefusingAuthService()
        {
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            string prefix = "http://127.0.0.1:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            var auth = new ValmeTro.AuthService.AuthServiceStandIn(prefix);
            auth.Start();
            PropertyService.Set("ValmeTro.AuthService.Url", prefix + "AuthService.asmx");
            return auth;
        }

        [Fact]
        public void BatchLinkKeywordRefusesWithoutLicence()
        {
            var auth = RefusingAuthService();
            var doc = new Valletor.SharpShooter.Blog.BlogDocument { Title = "t", Content = "苹果" };
            Valletor.ValmeTro.Core.CacheManager<Valletor.SharpShooter.Blog.BlogDocument>.Instance.Save(doc);
            try {
                var list = new Valletor.SharpShooter.Blog.BlogDocumentListViewControl();
                list.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(i => ((Valletor.SharpShooter.Blog.BlogDocument)i.Tag).ID == doc.ID).Selected = true;
                string refusal = null;
                Valletor.ValmeTro.Core.UserAuth.currentID = "DEVICE";
                Answer<Form>(f => { refusal = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)); f.Close(); }, f => f.GetType().Name.Contains("MessageBox"));
                new Valletor.SharpShooter.Plugins.BatchLinkKeyword.AddLinkCommand { Owner = list }.Run();
                Assert.NotNull(refusal);
                Assert.Empty(Application.OpenForms.OfType<Valletor.SharpShooter.Blog.SelectHotwordsForm>());
                Assert.Equal("苹果", Valletor.ValmeTro.Core.CacheManager<Valletor.SharpShooter.Blog.BlogDocument>.Instance.GetItem(doc.ID).Content);
            } finally {
                Valletor.ValmeTro.Core.CacheManager<Valletor.SharpShooter.Blog.BlogDocument>.Instance.Remove(doc);
                auth.Stop();
            }
        }

        // Each word is linked once (the dialog's default), which counts once against the links allowed per article (2).
        [Fact]
        public void BatchLinkKeywordRewritesDocumentBehindTheGate()
        {
            var group = new HotwordGroup { Name = "g" };
            group.AddItem(new HotwordItem("苹果", "http://a.example/"));
            group.AddItem(new HotwordItem("咖啡", "http://c.example/"));
            Valletor.ValmeTro.Core.CacheManager<HotwordGroup>.Instance.Save(group);
            try {
                var dlg = new Valletor.SharpShooter.Blog.SelectHotwordsForm(null);
                Answer<Valletor.SharpShooter.Blog.SelectHotwordsForm>(f => { ((CheckedListBox)f.Controls.Find("clbGroups", true)[0]).SetItemChecked(0, true); ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); });
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.Equal("买[苹果(http://a.example/)]，苹果，苹果和[咖啡(http://c.example/)]", dlg.HotwordConfig.ReplaceKeyword("买苹果，苹果，苹果和咖啡"));
            } finally {
                Valletor.ValmeTro.Core.CacheManager<HotwordGroup>.Instance.Remove(group);
            }
        }

        [Fact]
        public void CollectorDesignerOpensChosenSourceKind()
        {
            LoadAddIns();
            Answer<AlignForm>(f => { ((RadioButton)f.Controls.Find("rbContent", true)[0]).Checked = true; ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); });
            new CollectorDesignCommand().Run();
            var view = (Valletor.ValmeTro.Core.ITaskViewContent)WorkbenchSingleton.Workbench.ViewContentCollection.Last();
            Assert.IsType<Valletor.ValmeTro.HtmlDataSource.HtmlContentPage>(view.getContent());
        }

        [Fact]
        public void LogViewListsCollectFailures()
        {
            LoadAddIns();
            CollectControlCommands.LastCollectorSite = Site().Name;
            new DraftContent().CollectCustomDocument("http://news.example/gone.html");
            LogCommand.Show();
            var log = (ListView)WorkbenchSingleton.Workbench.ViewContentCollection.OfType<LogViewContent>().Last().Control;
            Assert.Equal("文章页面无法打开：http://news.example/gone.html", log.Items[0].SubItems[2].Text);
        }

        [Fact]
        public void ColumnOptionsDialogEditsColumnConfig()
        {
            CollectorSite site = Site();
            SiteColumn column = site.Columns[0];
            ColumnConfig config = Column();
            config.NeedRewriteContent = true;
            column.SaveConfig(config);

            Answer<ColumnConfigForm>(f => { Type(f, "txtKeywords", "香蕉"); ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); });
            CollectorWorkspaceViewControl.OpenColumnConfigForm(site, column);

            ColumnConfig saved = column.LoadConfig(site);
            Assert.Equal("香蕉", saved.Keywords);
            Assert.True(saved.NeedRewriteContent);
            Assert.Equal("http://news.example/search?q={0}", saved.EntryUrl);
        }

        [Fact]
        public void CollectorTestViewListsLinksOfListRule()
        {
            LoadAddIns();
            server.Page("http://news.example/list1.html", "<a href=\"/article/1.html\">苹果发布新品</a> <a href=\"/about.html\">关于</a>");
            var site = new SiteConfig { Name = "rules", UseProxy = Proxy };
            site.ListRules.Add(new CollectorItem { ListUrl = "http://news.example/list{$NO_DAY}.html", LinkPattern = "/article/" });
            new CollectorTestCommand { Owner = new ValletorRes<SiteConfig>(site, "m_site", CollectorSetting.SiteFolder, "m_site_" + site.ID, "m_site") }.Run();
            var view = WorkbenchSingleton.Workbench.ViewContentCollection.OfType<CollectorTestViewContent>().Last();
            ListView list = (ListView)view.Control.Controls.Find("lvDocumentList", true)[0];

            Click(view.Control, "tbtnCollect");
            WaitFor(() => list.Items.Count > 0);
            Assert.Equal("苹果发布新品", list.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
            Assert.Equal("http://news.example/article/1.html", list.Items[0].ToolTipText);
        }

        [Fact]
        public void TaskManagerCollectsProcessesAndPublishesColumns()
        {
            CollectorSite site = Site();
            ColumnConfig config = Column();
            config.SearchEngineList = new List<string> { ColumnConfig.SOURCE_ZHIDAO };
            config.Header = "<p>头</p>";
            site.Columns[0].SaveConfig(config);
            ((SiteConfig)site).SaveToDisk("m_site_" + ((SiteConfig)site).ID, "m_site", CollectorSetting.SiteFolder);
            Webutil.Proxy = Proxy;
            server.Page("http://zhidao.baidu.com/browse/0?lm=0&tag=%e8%8b%b9%e6%9e%9c", "<a href=\"/question/1.html\">苹果问题</a>");
            server.Page("http://zhidao.baidu.com/question/1.html", Article);
            server.Post = body => Reply("5");
            TaskManager.Instance.Config = new TaskConfig { Columns = { new SiteColumn { Id = "c1", Name = "新闻", Domain = "myblog" } } };

            TaskManager.Instance.Run();
            WaitFor(() => server.Posts.Count == 1 && TaskManager.Instance.Status == TaskStatus.Stopped);

            NewsDocument doc = LocalDocument.Instance.Load("http://zhidao.baidu.com/question/1.html");
            Assert.StartsWith("<p>头</p>", doc.Content);
            Assert.Equal(NewsDocument.STATUS_POST_DOCUMENT, doc.Status);
            Assert.Contains("<string>苹果发布新品</string>", server.Posts.Single());
        }

        [Fact]
        public void StartPageListsSitesAndItsLinksPublish()
        {
            LoadAddIns();
            CollectorSite site = Site();
            server.Post = body => Reply("3");
            LocalDocument.Instance.Save(new NewsDocument { Url = "http://news.example/article/1.html", Title = "起始页文章", Content = "c", SiteName = "myblog", ColumnID = "c1" });
            new ShowStartPageCommand().Run();
            var pane = WorkbenchSingleton.Workbench.ViewContentCollection.OfType<ICSharpCode.SharpDevelop.BrowserDisplayBinding.BrowserPane>().Last();
            Assert.Equal("起始页", pane.TitleName);

            pane.HtmlViewPane.Navigate("publish://column/c1");
            Assert.Contains("<string>起始页文章</string>", server.Posts.Single());
        }

        [Fact]
        public void TemplateTestShowsMatchAndFilteredPage()
        {
            server.Page(server.Address + "article/1.html", Article);
            var template = new DocumentTemplate { Name = "内容模板", UrlRegex = new List<string> { "/article/" }, UrlSample = server.Address + "article/1.html" };
            var filter = new DocumentFilter { TemplateID = template.ID, FilterList = new List<string> { "<a href=\"http://news.example/other.html\">相关</a>" } };
            Valletor.ValmeTro.Core.CacheManager<DocumentTemplate>.Instance.Save(template);
            filter.Save();
            try {
                var control = new TemplateTestViewControl();
                control.GetCurrentView();
                ((ToolStripComboBox)control.Controls.OfType<ToolStrip>().Single().Items["cbTemplates"]).SelectedItem = Valletor.ValmeTro.Core.CacheManager<DocumentTemplate>.Instance.GetItem(template.ID);
                control.TestTemplate();
                string result = control.Controls["txtResult"].Text;
                Assert.Contains("匹配模板：是", result);
                Assert.Contains("苹果今天发布了新品。</p>", result);
            } finally {
                Valletor.ValmeTro.Core.CacheManager<DocumentTemplate>.Instance.Remove(template);
                Valletor.ValmeTro.Core.CacheManager<DocumentFilter>.Instance.Remove(filter);
            }
        }

        [Fact]
        public void KeywordsViewAddsAndQueriesKeywords()
        {
            LoadAddIns();
            Webutil.Proxy = Proxy;
            Valletor.ValmeTro.SmartCollector.KeywordInfo.SearchUrl = "http://search.example/search?q=";
            server.Page("http://search.example/search?q=%e8%8b%b9%e6%9e%9c", "<div>About 12,345 results</div>");
            KeywordsCommand.Show(new KeywordsContent());
            Control view = WorkbenchSingleton.Workbench.ViewContentCollection.OfType<KeywordsViewContent>().Last().Control;
            ListView list = (ListView)view.Controls.Find("lvKeyword", true)[0];

            Answer<AddKeywordsDialog>(f => { f.txtKeyword.Text = "苹果"; ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); });
            ((Button)view.Controls.Find("btnAddKeywords", true)[0]).PerformClick();
            Click(view, "查询");
            WaitFor(() => list.Items.Count == 1 && list.Items[0].SubItems.Count > 2);
            Assert.Equal("苹果", list.Items[0].Text);
            Assert.Equal("1", list.Items[0].SubItems[1].Text);
            Assert.Equal("12345", list.Items[0].SubItems[2].Text);

            // A checked row can be unchecked again.
            list.Items[0].Checked = true;
            list.Items[0].Checked = false;
            Assert.False(list.Items[0].Checked);
        }

        [Fact]
        public void SiteKeywordsPanelReadsSiteKeywords()
        {
            LoadAddIns();
            Site();
            Webutil.Proxy = Proxy;
            server.Page("http://blog.example/", "<html><head><meta name=\"keywords\" content=\"苹果,手机\"></head></html>");
            KeywordsCommand.Show(new SitekeywordsContent());
            Control view = WorkbenchSingleton.Workbench.ViewContentCollection.OfType<SiteKeywordsViewContent>().Last().Control;
            Click(view, "查询");
            ListView list = view.Controls.Find("lvKeyword", true).OfType<ListView>().Single();
            Assert.Equal(new[] { "苹果", "手机" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

            // Select-all checks every keyword, and unchecking one leaves the others checked.
            CheckBox all = (CheckBox)view.Controls.Find("cbSelectAll", true)[0];
            all.Checked = false;
            all.Checked = true;
            Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
            list.Items[0].Checked = false;
            Assert.True(list.Items[1].Checked);
        }

        [Fact]
        public void HotwordsViewKeepsGroupsAndWords()
        {
            LoadAddIns();
            KeywordsCommand.Show(new HotwordsContent());
            Control view = WorkbenchSingleton.Workbench.ViewContentCollection.OfType<HotwordsViewContent>().Last().Control;
            string name = "g" + Guid.NewGuid().ToString("N");
            view.Controls.Find("txtGroup", true)[0].Text = name;
            ((Button)view.Controls.Find("btnAddGroup", true)[0]).PerformClick();
            view.Controls.Find("txtKeyword", true)[0].Text = "苹果";
            view.Controls.Find("txtAddress", true)[0].Text = "http://a.example/";
            ((Button)view.Controls.Find("btnAddItem", true)[0]).PerformClick();
            HotwordGroup group = Valletor.ValmeTro.Core.CacheManager<HotwordGroup>.Instance.GetAll().Single(g => g.Name == name);
            try {
                Assert.Equal("[苹果(http://a.example/)]", group.Items.Single().GetLink());
            } finally {
                Valletor.ValmeTro.Core.CacheManager<HotwordGroup>.Instance.Remove(group);
            }
        }

        [Fact]
        public void DynamicKeywordPluginGivesTopKeywords()
        {
            LoadAddIns();
            Webutil.Proxy = Proxy;
            server.Page("http://top.baidu.com/category.php?word=hot", "<tr><td class=\"keyword\" x=\"1\"><a href=\"#\">苹果</a></td><td class=\"last\"><a href=\"/detail/a1\">详情</a></td></tr>");
            Assert.Equal(new[] { "苹果" }, DynamicKeywordManager.Instance.GetKeywords("hot"));
        }

        [Fact]
        public void AboutShowsCollectorText()
        {
            LoadAddIns();
            string text = null;
            // the message box draws its text; it is kept in one of its string fields
            Answer<Form>(f => { text = string.Join(" ", f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))); f.Close(); }, f => f.GetType().Name.Contains("MessageBox"));
            new AboutCommand().Run();
            Assert.Contains("智能采集器", text);
        }

        [Fact]
        public void DeleteSiteRemovesNodeAndFile()
        {
            WorkbenchSingleton.InitializeWorkbench();
            var folder = (ValletorResFolder)SmartCollectorPad.Workspace.Namespace.Nodes[0];
            var site = new SiteConfig { Name = "todelete" };
            string dir = SmartCollectorPad.Workspace.Namespace.DataDirectory;
            site.SaveToDisk("m_site_" + site.ID, "m_site", dir);
            var node = new ValletorRes<SiteConfig>(site, "m_site", dir, "m_site_" + site.ID, "m_site");
            folder.AddNode("site" + folder.Nodes.Count, node);
            WorkbenchSingleton.Workbench.ShowView(new SmartCollectorPad());

            // answers the confirmation with 是 (Yes)
            Answer<Form>(f => { f.DialogResult = DialogResult.Yes; f.Close(); }, f => f.GetType().Name.Contains("MessageBox"));
            new DeleteSiteCommand { Owner = node }.Run();
            Assert.DoesNotContain(node, folder.Nodes);
            Assert.False(File.Exists(Path.Combine(dir, "m_site_" + site.ID + ".xml")));
        }

        [Fact]
        public void DocumentProcessRewritesAddsSourceAndLinks()
        {
            string dict = FakeEngine.DictFile;
            Directory.CreateDirectory(Path.GetDirectoryName(dict));
            File.WriteAllText(dict, "发布=推出\r\n");
            try {
                FakeEngine.Instance.Reset();
                var doc = new NewsDocument { Title = "t", Content = "<p>苹果发布新品</p>", Keyword = "苹果" };
                var config = new ColumnConfig { NeedRewriteContent = true, RefererSource = true, AddLink = true, DefaultLink = "http://a.example/", Footer = "<p>尾</p>" };
                TaskManager.Instance.DocumentProcess("http://news.example/article/1.html", doc, config);
                Assert.Equal("<p><a href=\"http://a.example/\">苹果</a>推出新品</p><p>来源：<a href=\"http://news.example/article/1.html\">http://news.example/article/1.html</a></p><p>尾</p>", doc.Content);
            } finally {
                File.Delete(dict);
                FakeEngine.Instance.Reset();
            }
        }

        [Fact]
        public void ColumnOptionsRefreshTakesBlogCategoriesAsColumns()
        {
            CollectorSite site = Site();
            server.Post = body => body.Contains("metaWeblog.getCategories")
                ? "<?xml version=\"1.0\"?><methodResponse><params><param><value><array><data><value><struct><member><name>categoryId</name><value><string>9</string></value></member><member><name>title</name><value><string>科技</string></value></member></struct></value></data></array></value></param></params></methodResponse>"
                : null;
            string[] names = null;
            Answer<ColumnConfigForm>(f => {
                Button refresh = (Button)f.Controls.Find("btnRefresh", true)[0];
                for (Control c = refresh; c != null; c = c.Parent)
                    if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
                refresh.PerformClick();
                names = ((ComboBox)f.Controls.Find("cbColumnList", true)[0]).Items.Cast<string>().ToArray();
                f.Close();
            });
            CollectorWorkspaceViewControl.OpenColumnConfigForm(site, site.Columns[0]);
            Assert.Equal(new[] { "新闻", "科技" }, names);
            Assert.Equal("9", site.Columns[1].Id);
        }

        [Fact]
        public void RecommendFileHashIsComparedWithServer()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/recommend.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "苹果|http://a.example/\r\n");
            string hash;
            using (var md5 = System.Security.Cryptography.MD5.Create())
                hash = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "").ToLower();
            server.Page(server.Address + "recommend.md5", hash);
            PropertyService.Set("SmartCollector.RecommendHashUrl", server.Address + "recommend.md5");
            try {
                RecommendManager.Instance.Init();
                new CollectorWorkspaceViewPad();
                new GetRecommendFileHashCommand().Run();
                Assert.Contains("推荐关键词文件已是最新。", messages.Shown.Single());
                Assert.Contains(hash, messages.Shown.Single());
            } finally {
                PropertyService.Set("SmartCollector.RecommendHashUrl", "");
                File.Delete(file);
            }
        }

        [Fact]
        public void PageEncodingComesFromResponseHeader()
        {
            server.Page(server.Address + "page.html", Article, "gb2312");
            Assert.Equal("gb2312", HttpService.GetPageEncoding(server.Address + "page.html"));
        }

        [Fact]
        public void CollectorStaysBehindDeviceRegistration()
        {
            var auth = RefusingAuthService();
            try {
                WorkbenchSingleton.InitializeWorkbench();
                bool asked = false;
                Answer<RegisterDeviceIDForm>(f => { asked = true; Type(f, "txtDeviceID", "MY-DEVICE"); ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); f.Close(); });
                new CollectorCommand().Run();
                Assert.True(asked);
                Assert.Equal("MY-DEVICE", SmartCollectorPad.DeviceID);
                Assert.Empty(WorkbenchSingleton.Workbench.ViewContentCollection.OfType<SmartCollectorPad>());
            } finally {
                auth.Stop();
            }
        }
    }
}
