using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.ValmeTro.Measure;
using Crownwood.DotNetMagic.Common;
using Xunit;

namespace Tests.Monitor
{
    // A measure whose value is fixed: what the window does with a refreshed value.
    public class FixedItem : MeasureItem
    {
        public static string Next = "5";
        protected override MeasureValue GetMeasureImpl() { return new MeasureValue { Value = Next }; }
        public override string GetMeasureValueHtml(MeasureValue mv) { return "<b>" + mv.Value + "</b>"; }
        public override string Description { get { return "固定"; } }
        public override bool NeedPersistence { get { return false; } }
    }

    // The site monitor's main window under Xvfb, driven through its own handlers; the licence
    // service stand-in refuses, so the window runs unregistered.
    [Collection("Measure")]
    public class MainFormTests : IDisposable
    {
        readonly MainForm form;
        readonly System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
        readonly string dir = Path.Combine(Path.GetTempPath(), "monitor" + Guid.NewGuid().ToString("N"));

        public MainFormTests()
        {
            // The measures a new site starts go nowhere: no page answers on this port.
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
            Settings.Default.Reset();
            Settings.Default.SiteList = new System.Collections.Generic.List<SiteInfo>();
            Settings.Default.Style = "";
            Settings.Default.IsRegister = false;
            form = new MainForm();
            SqliteHelper.DataDirectory = dir;
            Program.MainForm = form;
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            Call("btnCloseApplication_Click", null, EventArgs.Empty);
            form.Dispose();
            System.Net.WebRequest.DefaultWebProxy = proxy;
            Settings.Default.TamperproofServiceUrl = "";
            try { Directory.Delete(dir, true); } catch { }
        }

        object Call(string handler, params object[] args)
        {
            return typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        static T Of<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        // Answers the next dialog of type T (a modal one blocks the handler until it closes).
        static void WhenDialog<T>(Action<T> answer) where T : Form
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        t.Stop();
                        answer((T)f);
                        return;
                    }
                }
            };
            t.Start();
        }

        // Answers the next message boxes (OK unless said) and keeps the first one's text.
        static string[] WhenMessageBox(DialogResult answer = DialogResult.OK, int count = 1)
        {
            string[] text = { null };
            System.Collections.Generic.List<Form> answered = new System.Collections.Generic.List<Form>();
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name.Contains("MessageBox") && f.Visible && !answered.Contains(f))
                    {
                        answered.Add(f);
                        if (--count == 0) t.Stop();
                        if (text[0] == null)
                        {
                            // Mono draws the message itself: take it from the form's text fields.
                            foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                            {
                                if (fi.FieldType == typeof(string)) text[0] += fi.GetValue(f);
                            }
                        }
                        // A box shown from a worker thread is answered on that thread, as a user's click reaches it.
                        Form box = f;
                        MethodInvoker click = delegate { box.DialogResult = answer; };
                        if (box.InvokeRequired) box.BeginInvoke(click); else click();
                        return;
                    }
                }
            };
            t.Start();
            return text;
        }

        // The watch-point records go to a folder of their own (setting TamperproofServiceUrl); Dispose sets it back.
        static void NewTamperproofFolder()
        {
            Settings.Default.TamperproofServiceUrl = new Uri(Path.Combine(Path.GetTempPath(), "tp" + Guid.NewGuid().ToString("N"))).AbsoluteUri;
        }

        // Types the answer into an input box.
        static void Input(Form box, string text)
        {
            foreach (Control c in box.Controls) if (c is TextBox) c.Text = text;
        }

        // Runs a link of the site's page as the browser hands it to the window (Mono's browser loads no page).
        void Navigate(string href)
        {
            typeof(WebBrowser).GetMethod("OnNavigating", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field<WebBrowser>("webBrowser"), new object[] { new WebBrowserNavigatingEventArgs(new Uri(href), "") });
        }

        // The page of the function the button checks.
        string PageOf(string button)
        {
            Field<Crownwood.DotNetMagic.Controls.ButtonWithStyle>(button).PerformClick();
            return form.ShowSitePage(form.CurrentSite);
        }

        // Answers the watch-point editor: 更新快照, then 确定.
        static void WhenEditorSnapshotAndOk()
        {
            WhenDialog<Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPointForm>(f =>
            {
                Of<Crownwood.DotNetMagic.Controls.ButtonWithStyle>(f, "btnRefreshSnapshot").PerformClick();
                Of<Crownwood.DotNetMagic.Controls.ButtonWithStyle>(f, "btnOK").PerformClick();
            });
        }

        void AddSite(string name, string host)
        {
            WhenDialog<EditSiteForm>(f => { f.NameText = name; f.HostText = host; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
        }

        [Fact]
        public void OpensWithTrayIconTabsTreeAndStatusBar()
        {
            AddSite("示例", "www.example.com");
            Assert.True(Field<NotifyIcon>("notifyIcon").Visible);
            Assert.Single(Field<Crownwood.DotNetMagic.Controls.TabControl>("tabSites").TabPages);
            Assert.Equal("示例", Field<TreeView>("tvSiteList").Nodes[0].Text);
            Assert.True(Field<Crownwood.DotNetMagic.Controls.StatusBarControl>("statusBar").Visible);
        }

        [Fact]
        public void AddSiteAsksNameAndHostAndKeepsIt()
        {
            AddSite("示例", "http://www.example.com/index.html");
            SiteInfo si = Assert.Single(form.StatForm.SiteManager.SiteList);
            Assert.Equal("example.com", si.Host);
            Assert.Equal("示例", si.Name);
            Assert.Same(si, form.CurrentSite);
        }

        [Fact]
        public void AddSiteRefusesAnEmptyHost()
        {
            string[] message = WhenMessageBox();
            AddSite("空", "");
            Assert.Empty(form.StatForm.SiteManager.SiteList);
            Assert.Contains("站点域名不合法", message[0]);
        }

        [Fact]
        public void EditSiteRenamesAndKeepsKeywords()
        {
            WhenDialog<EditSiteForm>(f => { f.NameText = "示例"; f.HostText = "example.com"; f.SiteKeyword = "鞋子"; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
            WhenDialog<EditSiteForm>(f => { f.NameText = "新名"; f.DialogResult = DialogResult.OK; });
            Call("btnEditSite_Click", null, EventArgs.Empty);
            Assert.Equal("新名", Settings.Default.SiteList[0].Name);
            Assert.Equal("鞋子", form.CurrentSite.Keywordlist);
            Assert.Equal("新名", form.CurrentSite.Tab.Title);
        }

        [Fact]
        public void EditingASiteAddsNoSecondCopyOfItsMeasures()
        {
            AddSite("示例", "example.com");
            int count = form.StatForm.MeasureManager.MeasureItemList.Count;
            WhenDialog<EditSiteForm>(f => { f.DialogResult = DialogResult.OK; });
            Call("btnEditSite_Click", null, EventArgs.Empty);
            Assert.Equal(count, form.StatForm.MeasureManager.MeasureItemList.Count);
        }

        [Fact]
        public void DeleteSiteAsksAndRemovesSiteAndTab()
        {
            AddSite("示例", "example.com");
            string[] message = WhenMessageBox();
            Call("btnDeleteSite_Click", null, EventArgs.Empty);
            Assert.Contains("示例", message[0]);
            Assert.Empty(form.StatForm.SiteManager.SiteList);
            Assert.Empty(Field<Crownwood.DotNetMagic.Controls.TabControl>("tabSites").TabPages);
        }

        [Fact]
        public void ExportedSiteListImportsIntoAnEmptyList()
        {
            AddSite("示例", "example.com");
            form.CurrentSite.Keywordlist = "鞋子";
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tzs");
            form.StatForm.SiteManager.Export(file);
            form.StatForm.SiteManager.DeleteSite("example.com");
            form.StatForm.SiteManager.Import(file);
            SiteInfo si = Assert.Single(form.StatForm.SiteManager.SiteList);
            Assert.Equal("示例", si.Name);
            Assert.Equal("鞋子", si.Keywordlist);
            File.Delete(file);
        }

        [Fact]
        public void PickingASiteInTheTreeMakesItCurrent()
        {
            AddSite("甲", "a.example.com");
            AddSite("乙", "b.example.com");
            TreeNode node = Field<TreeView>("tvSiteList").Nodes[0];
            Call("tvSiteList_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            Assert.Equal("甲", form.CurrentSite.Name);
            Assert.True(form.CurrentSite.Tab.Selected);
        }

        [Fact]
        public void FunctionButtonShowsItsMeasuresAndClickedAgainTheOverview()
        {
            WhenDialog<EditSiteForm>(f => { f.NameText = "示例"; f.HostText = "example.com"; f.SiteKeyword = "鞋子"; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
            Crownwood.DotNetMagic.Controls.ButtonWithStyle keywords = Field<Crownwood.DotNetMagic.Controls.ButtonWithStyle>("btnKeywordRank");
            keywords.PerformClick();
            // The site's page (written by ShowSitePage; Mono's browser shows nothing) keeps only the function's measures.
            Assert.True(form.StateManager.Shows("网站关键字排名"));
            Assert.False(form.StateManager.Shows("Whois"));
            Assert.Equal(ButtonState.Checked, keywords.State);
            keywords.PerformClick();
            Assert.True(form.StateManager.Shows("Whois"));
            Assert.Equal(ButtonState.Checked, Field<Crownwood.DotNetMagic.Controls.ButtonWithStyle>("btnStat").State);
        }

        [Fact]
        public void EachFunctionPageHoldsItsCommandLinksAndNavigatingOneRunsIt()
        {
            WhenDialog<EditSiteForm>(f => { f.NameText = "示例"; f.HostText = "example.com"; f.SiteKeyword = "鞋子"; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
            string[][] pages =
            {
                new string[] { "btnKeywordRank", "selectse:", "keywordsort:", "keyworddig:", "selectse:#%E9%9E%8B%E5%AD%90", "removekeyword:%E9%9E%8B%E5%AD%90" },
                new string[] { "btnFriendLink", "addfriendlink:", "addfriendlinkbatch:", "clearfriendlink:", "prdlcheck:" },
                new string[] { "btnWebStat", "hackaccess:", "statsetup:", "todaysearchedkeyword:", "reverselinktrace:" },
                new string[] { "btnTamperproof", "tamperproofeditwatchpoint:", "tamperproofoption:" },
                new string[] { "btnStat", "refresh:", "whois:", "keywordsort:", "addfriendlink:", "hackaccess:", "tamperproofoption:" },
            };
            foreach (string[] page in pages)
            {
                string html = PageOf(page[0]);
                for (int i = 1; i < page.Length; i++) Assert.Contains("href=\"" + page[i] + "\"", html);
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html, "href=\"([^\"]+)\""))
                    Assert.NotNull(SchemaCommand.Find(new Uri(m.Groups[1].Value).Scheme));
            }
            Assert.DoesNotContain("addfriendlink:", PageOf("btnKeywordRank"));
            Settings.Default.EnableTamperproof = false;
            WhenMessageBox(DialogResult.Yes);
            Navigate("tamperproofoption:");
            Assert.True(Settings.Default.EnableTamperproof);
            bool accountAsked = false;
            WhenDialog<StatSetupForm>(f => { accountAsked = true; f.DialogResult = DialogResult.Cancel; });
            Navigate("statsetup:");
            Assert.True(accountAsked);
        }

        [Fact]
        public void FriendLinkChangesKeepTheSitesTrackingItemsInStep()
        {
            AddSite("示例", "example.com");
            Func<System.Collections.Generic.List<string>> tracked = () => form.StatForm.MeasureManager.MeasureItemList
                .FindAll(m => m.Host == "example.com" && m.Name == "友链跟踪").ConvertAll(m => m.Param.Serialize());
            WhenDialog<FriendLinkManagerForm>(f => { Of<TextBox>(f, "txtUrl").Text = "http://friend.example.com/"; f.DialogResult = DialogResult.OK; });
            Navigate("addfriendlink:");
            Assert.Equal(new[] { "http://friend.example.com/" }, tracked());
            Assert.Contains("editfriendlink:http://friend.example.com/", PageOf("btnFriendLink"));
            WhenDialog<Valletor.SharpSeoMaster.SeoSpirit.UI.FriendLinkInfoForm>(f => { Of<TextBox>(f, "txtUrl").Text = "http://other.example.com/"; f.DialogResult = DialogResult.OK; });
            Navigate("editfriendlink:http://friend.example.com/");
            Assert.Equal(new[] { "http://other.example.com/" }, tracked());
            WhenMessageBox(DialogResult.Yes);
            Navigate("clearfriendlink:");
            Assert.Empty(tracked());
        }

        [Fact]
        public void KeywordCommandsSortAndRemoveTheSitesKeywords()
        {
            WhenDialog<EditSiteForm>(f => { f.NameText = "示例"; f.HostText = "example.com"; f.SiteKeyword = "鞋子\r\n帽子"; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
            UIContext context = Field<UIContext>("uicontext");
            WhenMessageBox();
            SchemaCommand.Find("keywordsort").Execute(new Uri("keywordsort:"), context);
            Assert.Equal("帽子\r\n鞋子", form.CurrentSite.Keywordlist);
            WhenMessageBox();
            SchemaCommand.Find("removekeyword").Execute(new Uri("removekeyword:" + Uri.EscapeDataString("鞋子")), context);
            Assert.Equal("帽子", form.CurrentSite.Keywordlist);
            Assert.DoesNotContain(form.StatForm.MeasureManager.MeasureItemList, m => m.Host == "example.com" && m.Param.Serialize().EndsWith("鞋子"));
        }

        [Fact]
        public void SelectSearchEngineQueriesTheRankOfTheKeywordItNames()
        {
            WhenDialog<EditSiteForm>(f => { f.NameText = "示例"; f.HostText = "example.com"; f.SiteKeyword = "鞋子\r\n帽子"; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
            MeasureItem rank = form.StatForm.MeasureManager.MeasureItemList.Find(m => m.Host == "example.com" && m.Name == "网站关键字排名" && m.Param.Serialize() == "百度|鞋子");
            form.StatForm.MeasureManager.ItemStateList.Clear();
            SchemaCommand.Find("selectse").Execute(new Uri("selectse:#鞋子"), Field<UIContext>("uicontext"));
            for (int i = 0; i < 40 && !form.StatForm.MeasureManager.ItemStateList.ContainsKey(rank); i++) System.Threading.Thread.Sleep(50);
            Assert.Equal(new[] { rank }, form.StatForm.MeasureManager.ItemStateList.Keys.ToArray());
        }

        [Fact]
        public void KeywordEditCommandOpensTheKeywordEditorOfTheSite()
        {
            AddSite("示例", "example.com");
            SchemaCommand.Find("keywordedit").Execute(new Uri("keywordedit:"), Field<UIContext>("uicontext"));
            Form editor = null;
            foreach (Form f in Application.OpenForms) if (f is KeywordEditForm) editor = f;
            Assert.NotNull(editor);
            editor.Close();
        }

        [Fact]
        public void ReverseLinkTraceExportsTheCheckedSearchedKeywords()
        {
            WhenDialog<EditSiteForm>(f => { f.NameText = "示例"; f.HostText = "example.com"; f.SiteKeyword = "鞋子"; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
            form.StatForm.MeasureManager.MeasureItemList.Find(m => m.Host == "example.com" && m.Name == "关键词访问量").MeasureValue = new MeasureValue { Value = "12" };
            string file = Path.Combine(SqliteHelper.DataDirectory, "example.com_searchedkeywords.csv");
            File.Delete(file);
            string[] told = WhenMessageBox();
            WhenDialog<SearchedKeywordsForm>(f =>
            {
                Of<ListView>(f, "lvKeywords").Items[0].Checked = true;
                Of<Crownwood.DotNetMagic.Controls.ButtonWithStyle>(f, "btnOK").PerformClick();
            });
            // Returns once the export's worker has ended the dialog.
            SchemaCommand.Find("reverselinktrace").Execute(new Uri("reverselinktrace:"), Field<UIContext>("uicontext"));
            Assert.True(form.Enabled);
            Assert.Contains("已成功导出", told[0]);
            Assert.Equal("鞋子,12", File.ReadAllText(file).Trim());
        }

        [Fact]
        public void StatSetupKeepsTheSitesWebStatAccountAcrossARestart()
        {
            AddSite("示例", "example.com");
            // The data folder of the monitor's install (its build output), where the next start looks.
            SqliteHelper.DataDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../016_ValletorSharpSeoMasterSeoSpirit/bin/Debug/Data"));
            WhenDialog<StatSetupForm>(f =>
            {
                Of<ComboBox>(f, "cbType").SelectedItem = StatType.CNZZ;
                Of<TextBox>(f, "txtUser").Text = "user";
                Of<TextBox>(f, "txtSiteId").Text = "42";
                f.DialogResult = DialogResult.OK;
            });
            SchemaCommand.Find("statsetup").Execute(new Uri("statsetup:"), Field<UIContext>("uicontext"));
            typeof(AppSettings).GetField("current", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            SiteStatInfo account = SiteStatInfo.GetSiteStatInfo("example.com");
            File.Delete(Path.Combine(SqliteHelper.DataDirectory, "AppSettings.xml"));
            typeof(AppSettings).GetField("current", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            SqliteHelper.DataDirectory = dir;
            Assert.NotNull(account);
            Assert.Equal(StatType.CNZZ, account.StatType);
            Assert.Equal("42", account.StatSiteID);
        }

        [Fact]
        public void TodaySearchedKeywordsNewToTheSiteBecomeItsKeywords()
        {
            using (Tests.Kinds.KindsFixture web = new Tests.Kinds.KindsFixture())
            {
                WhenDialog<EditSiteForm>(f => { f.NameText = "示例"; f.HostText = "example.com"; f.SiteKeyword = "鞋子"; f.DialogResult = DialogResult.OK; });
                form.menuAddSite_Click(null, EventArgs.Empty);
                SiteStatInfo.NewSiteInfo(StatType.CNZZ, "user", "", "78", "example.com");
                // A stat service that can't answer is told in the window, and the program goes on.
                string told = null;
                WhenDialog<TodaySearchedKeywordsForm>(f =>
                {
                    Label info = Of<Label>(f, "lblInfo");
                    DateTime end = DateTime.Now.AddSeconds(10);
                    Timer t = new Timer { Interval = 50 };
                    t.Tick += delegate
                    {
                        if (info.Text.StartsWith("正在") && DateTime.Now < end) return;
                        t.Stop();
                        told = info.Text;
                        f.DialogResult = DialogResult.Cancel;
                    };
                    t.Start();
                });
                SchemaCommand.Find("todaysearchedkeyword").Execute(new Uri("todaysearchedkeyword:"), Field<UIContext>("uicontext"));
                Assert.Contains("404", told);
                web.Server.Page("http://new.cnzz.com/v1/main.php?siteid=78&s=keyword", "<html><body><table id=\"keyword\"><tr><td>鞋子</td><td>35</td></tr><tr><td>帽子</td><td>7</td></tr></table></body></html>");
                int listed = -1;
                WhenDialog<TodaySearchedKeywordsForm>(f =>
                {
                    ListView lv = Of<ListView>(f, "lvKeywords");
                    Timer t = new Timer { Interval = 50 };
                    t.Tick += delegate
                    {
                        if (lv.Items.Count == 0) return;
                        t.Stop();
                        listed = lv.Items.Count;
                        lv.Items[0].Checked = true;
                        f.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
                    };
                    t.Start();
                });
                SchemaCommand.Find("todaysearchedkeyword").Execute(new Uri("todaysearchedkeyword:"), Field<UIContext>("uicontext"));
                AppSettings.Current.WebStats.RemoveAll(a => a.SiteHost == "example.com");
                AppSettings.Current.Save();
                Assert.Equal(1, listed);
                Assert.Equal("鞋子\r\n帽子", form.CurrentSite.Keywordlist);
                Assert.Contains(form.StatForm.MeasureManager.MeasureItemList, m => m.Host == "example.com" && m.Param.Serialize() == "百度|帽子");
            }
        }

        [Fact]
        public void LookAndFeelIsSavedAndRestoredAtTheNextStart()
        {
            Call("office2007黑色系ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(VisualStyle.Office2007Black, form.VisualStyle);
            using (MainForm next = new MainForm())
            {
                Assert.Equal(VisualStyle.Office2007Black, next.VisualStyle);
                typeof(MainForm).GetField("exit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(next, true);
            }
        }

        [Fact]
        public void OptionTogglesAreSaved()
        {
            bool popup = Settings.Default.PopupOnChange;
            Call("menuPopupOnChange_Click", null, EventArgs.Empty);
            Assert.Equal(!popup, Settings.Default.PopupOnChange);
            Call("menuAutoRun_Click", null, EventArgs.Empty);
            Assert.Equal(Settings.Default.AutoRun ? Application.ExecutablePath : "", Util.AutoRunPath);
            Call("menuAutoRun_Click", null, EventArgs.Empty);
            Assert.Equal("", Util.AutoRunPath);
        }

        [Fact]
        public void OptionWindowShowsTheSettingsAndOkSavesThemForTheMenuToo()
        {
            Settings.Default.PopupOnChange = false;
            Settings.Default.MeasureInterval = 15;
            bool shown = true;
            WhenDialog<OptionForm>(f =>
            {
                CheckBox popup = (CheckBox)typeof(OptionForm).GetField("cbPopupOnChange", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                shown = popup.Checked;
                popup.Checked = true;
                typeof(OptionForm).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
            });
            Call("menuOption1_Click", null, EventArgs.Empty);
            Assert.False(shown);
            Assert.True(Settings.Default.PopupOnChange);
            Assert.Equal(15, Settings.Default.MeasureInterval);
            Assert.True(Field<ToolStripMenuItem>("menuPopupOnChange").Checked);
        }

        [Fact]
        public void AboutShowsTheProgram()
        {
            string title = null;
            WhenDialog<AboutForm>(f => { title = f.Text; f.DialogResult = DialogResult.OK; });
            Call("btnAbout_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Contains("光芒", title);
        }

        [Fact]
        public void UnregisteredProgramShowsTheRegisterBanner()
        {
            Call("timerLog_Tick", null, EventArgs.Empty);
            Assert.Equal("请注册光芒，享受完整功能!", Field<Label>("lblVIP").Text);
            Assert.True(File.Exists(Util.GetRegKeyPath));
        }

        [Fact]
        public void UnregisteredRefreshIsThrottled()
        {
            Call("btnRefresh_Click", null, EventArgs.Empty);
            Assert.NotNull(Field<Timer>("timerStatus").Tag);
            SiteInfo si = new SiteInfo { Host = "example.com" };
            MeasureItem probe = new BatchQueryMeasureItem { Param = new MeasureParam { Site = si, MeasureType = "probe" } };
            form.StatForm.MeasureManager.ItemStateList[probe] = MeasureState.数据可用;
            Call("btnRefresh_Click", null, EventArgs.Empty);
            Assert.True(form.StatForm.MeasureManager.ItemStateList.ContainsKey(probe));
        }

        [Fact]
        public void RefreshIsThrottledAfterAStartFromSavedSettings()
        {
            // A new user (the settings file this run wrote is gone) saves the settings; the next start reads them.
            Call("menuPopupOnChange_Click", null, EventArgs.Empty);
            new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)).GetFiles("user.config", SearchOption.AllDirectories)
                .OrderBy(f => f.LastWriteTimeUtc).Last().Delete();
            Settings.Default.Reload();
            Call("menuPopupOnChange_Click", null, EventArgs.Empty);
            Settings.Default.Reload();
            using (MainForm next = new MainForm())
            {
                next.Show();
                next.StatForm.MeasureManager.MeasureItemList.Add(new FixedItem { Param = new MeasureParam { Site = new SiteInfo { Host = "example.com" }, MeasureType = "固定" } });
                typeof(MainForm).GetMethod("btnRefresh_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(next, new object[] { null, EventArgs.Empty });
                Assert.NotNull(((Timer)typeof(MainForm).GetField("timerStatus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(next)).Tag);
                typeof(MainForm).GetField("exit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(next, true);
            }
            SqliteHelper.DataDirectory = dir;
        }

        [Fact]
        public void DeleteWatchPointCommandRemovesThePointFromItsSiteRecord()
        {
            NewTamperproofFolder();
            Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.Tamperproof record = Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.TamperproofManager.Instance.GetTamperproof("site 2");
            Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint point = new Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint { Url = "http://example.com", Tamperproof = record };
            record.WatchPointList.Add(point);
            record.Save();
            WhenMessageBox(DialogResult.Yes, 2);
            SchemaCommand.Find("tamperproofdeletewatchpoint").Execute(new Uri("tamperproofdeletewatchpoint:" + point.ID), Field<UIContext>("uicontext"));
            Assert.Empty(Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.TamperproofManager.Instance.GetTamperproof("site 2").WatchPointList);
        }

        [Fact]
        public void TamperproofPageAddsAWatchPointOfTheSiteThroughTheEditor()
        {
            Tests.Seo.SeoServer server = new Tests.Seo.SeoServer();
            server.Page("http://*", "<html><body>首页</body></html>");
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(server.Address);
            NewTamperproofFolder();
            try
            {
                AddSite("示例", "example.com");
                Assert.Contains("href=\"tamperproofeditwatchpoint:\"", PageOf("btnTamperproof"));
                WhenEditorSnapshotAndOk();
                Navigate("tamperproofeditwatchpoint:");
                Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint point = Assert.Single(Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.TamperproofManager.Instance.GetTamperproof(form.CurrentSite.ID).WatchPointList);
                Assert.Equal("http://example.com", point.Url);
                Assert.Equal("<html><body>首页</body></html>", point.SnapshotContent);
                Assert.Equal(Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchStatus.Watching, point.Status);
                Assert.Contains("tamperproofdeletewatchpoint:" + point.ID, form.ShowSitePage(form.CurrentSite));
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void WatchPointOfARecordSavedBeforeStartIsFoundByTheCommands()
        {
            NewTamperproofFolder();
            AddSite("示例", "example.com");
            // The record an earlier run saved, not loaded by this one.
            Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.Tamperproof record = new Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.Tamperproof { SiteID = form.CurrentSite.ID, WatchPointList = new System.Collections.Generic.List<Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint>() };
            Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint point = new Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint { Url = "http://example.com/a.html" };
            record.WatchPointList.Add(point);
            record.Save();
            string[] told = WhenMessageBox(DialogResult.Yes, 2);
            Navigate("tamperproofdeletewatchpoint:" + point.ID);
            Assert.Contains("确认删除", told[0]);
            Assert.Empty(Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.TamperproofManager.Instance.GetTamperproof(form.CurrentSite.ID).WatchPointList);
        }

        [Fact]
        public void NewSnapshotWatchesATamperedPointAgain()
        {
            Tests.Seo.SeoServer server = new Tests.Seo.SeoServer();
            server.Page("http://*", "<html><body><script src=\"b.js\"></script></body></html>");
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(server.Address);
            NewTamperproofFolder();
            try
            {
                AddSite("示例", "example.com");
                Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.Tamperproof record = Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.TamperproofManager.Instance.GetTamperproof(form.CurrentSite.ID);
                Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint point = new Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint { Url = "http://example.com/", Status = Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchStatus.Suspend, Tamperproof = record };
                point.SnapshotContent = "<html><body><script src=\"a.js\"></script></body></html>";
                record.WatchPointList.Add(point);
                record.Save();
                WhenEditorSnapshotAndOk();
                Navigate("tamperproofeditwatchpoint:" + point.ID);
                Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint read = Assert.Single(Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.TamperproofManager.Instance.GetTamperproof(form.CurrentSite.ID).WatchPointList);
                Assert.Equal(Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchStatus.Watching, read.Status);
                Assert.Contains("b.js", read.SnapshotContent);
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void ExtraImgFromCssListsTheImagesOfThePageStyles()
        {
            System.Net.HttpListener server = new System.Net.HttpListener();
            int port = new Random().Next(20000, 40000);
            string site = "http://127.0.0.1:" + port + "/";
            server.Prefixes.Add(site);
            server.Start();
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                while (server.IsListening)
                {
                    try
                    {
                        System.Net.HttpListenerContext c = server.GetContext();
                        string body = c.Request.Url.AbsolutePath == "/s.css" ? "a{background:url('img/a.gif')}"
                            : "<html><head><link rel=\"stylesheet\" href=\"/s.css\"><style>b{background:url(bg.png)}</style></head></html>";
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        c.Response.Close();
                    }
                    catch (Exception) { }
                }
            });
            try
            {
                AddSite("示例", "example.com");
                WhenDialog<Valletor.ValmeTro.Utility.InputBoxForm>(f => { Input(f, site); f.DialogResult = DialogResult.OK; });
                string[] message = WhenMessageBox();
                SchemaCommand.Find("extraimgfromcss").Execute(new Uri("extraimgfromcss:"), Field<UIContext>("uicontext"));
                Assert.Contains(site + "img/a.gif", message[0]);
                Assert.Contains(site + "bg.png", message[0]);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void FriendLinkAddedByCommandIsDeletedByCommand()
        {
            AddSite("示例", "example.com");
            UIContext context = Field<UIContext>("uicontext");
            WhenDialog<Valletor.ValmeTro.Utility.InputBoxForm>(f => { Input(f, "http://friend.example.com\r\nhttp://other.example.com"); f.DialogResult = DialogResult.OK; });
            string[] added = WhenMessageBox();
            SchemaCommand.Find("addfriendlinkbatch").Execute(new Uri("addfriendlinkbatch:"), context);
            Assert.Contains("2", added[0]);
            Assert.Equal(2, FriendLinkMan.Instance.GetSiteFriendLinks(form.CurrentSite.ID).Count);
            WhenMessageBox(DialogResult.Yes);
            SchemaCommand.Find("deletefriendlink").Execute(new Uri("deletefriendlink:http://friend.example.com"), context);
            Assert.Equal("http://other.example.com", Assert.Single(FriendLinkMan.Instance.GetSiteFriendLinks(form.CurrentSite.ID)).LinkSiteUrl);
        }

        [Fact]
        public void RankedKeywordCommandListsTheSitesKeywordRanks()
        {
            WhenDialog<EditSiteForm>(f => { f.NameText = "示例"; f.HostText = "example.com"; f.SiteKeyword = "鞋子"; f.DialogResult = DialogResult.OK; });
            form.menuAddSite_Click(null, EventArgs.Empty);
            MeasureItem rank = form.StatForm.MeasureManager.MeasureItemList.Find(m => m.Host == "example.com" && m.Name == "网站关键字排名");
            rank.MeasureValue = new MeasureValue { Value = "3" };
            string[] message = WhenMessageBox();
            SchemaCommand.Find("rankedkeyword").Execute(new Uri("rankedkeyword:"), Field<UIContext>("uicontext"));
            Assert.Contains("鞋子：3", message[0]);
        }

        [Fact]
        public void RefreshedValueGoesToItsPlaceOnTheSitesPage()
        {
            AddSite("示例", "example.com");
            FixedItem item = new FixedItem { Param = new MeasureParam { Site = form.CurrentSite, MeasureType = "固定" }, TagName = "fixed" };
            FixedItem.Next = "5";
            form.StatForm.MeasureManager.Refresh(item);
            System.Collections.Generic.Dictionary<string, string> tags = (System.Collections.Generic.Dictionary<string, string>)typeof(UIContext)
                .GetField("TagsUpdateList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Field<UIContext>("uicontext"));
            Assert.Equal("<b>5</b>", tags["fixed"]);
        }

        [Fact]
        public void ChangeIsShownInTheStatusPanelAndThePopupAndFlashesTheIcon()
        {
            Settings.Default.PopupOnChange = true;
            Settings.Default.FlashOnChange = true;
            AddSite("示例", "example.com");
            FixedItem item = new FixedItem { Param = new MeasureParam { Site = form.CurrentSite, MeasureType = "固定" }, TagName = "fixed" };
            FixedItem.Next = "5";
            form.StatForm.MeasureManager.Refresh(item);
            FixedItem.Next = "6";
            form.StatForm.MeasureManager.Refresh(item);
            Application.DoEvents();
            Assert.Contains("5 → 6", Field<Crownwood.DotNetMagic.Controls.StatusPanel>("statusPanel1").Text);
            Assert.True(Field<NotifyBox>("StatusBarNotifyBox").Visible);
            Assert.True(Field<Timer>("timerIcon").Enabled);
        }

        [Fact]
        public void AutoExtractFriendLinkImportsTheHomepagesLinksToOtherSitesAfterAChange()
        {
            Tests.Seo.SeoServer server = new Tests.Seo.SeoServer();
            server.Page("http://*", "<html><body><a href=\"/about\">关于</a><a href=\"http://friend.example.org/\">友站</a></body></html>");
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(server.Address);
            try
            {
                AddSite("示例", "example.com");
                SiteInfo si = form.CurrentSite;
                FixedItem tracking = new FixedItem { Param = new MeasureParam { Site = si, MeasureType = "友链跟踪" } };
                MeasureChangeNotifierInstance.Instance.Notify(new MeasureChange { MeasureItem = tracking, OldValue = new MeasureValue { Value = "1" }, NewValue = new MeasureValue { Value = "0" } });
                WhenMessageBox();
                SchemaCommand.Find("autoextractfriendlink").Execute(new Uri("autoextractfriendlink:"), Field<UIContext>("uicontext"));
                Assert.Equal("http://friend.example.org/", Assert.Single(FriendLinkMan.Instance.GetSiteFriendLinks(si.ID)).LinkSiteUrl);
                Assert.Contains("editfriendlink:http://friend.example.org/", PageOf("btnFriendLink"));
                Assert.False(form.StatForm.FriendLinkManager.IsChange(si.Host));
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void LogOnFromTheMenuIsRefusedAndTheProgramStaysOffline()
        {
            Call("ceshiToolStripMenuItem_Click", null, EventArgs.Empty);
            LoginForm2 login = null;
            foreach (Form f in Application.OpenForms)
            {
                if (f is LoginForm2) login = (LoginForm2)f;
            }
            Label answer = null;
            foreach (Control c in login.Controls)
            {
                if (c is Button) ((Button)c).PerformClick();
                if (c is Label) answer = (Label)c;
            }
            login.Close();
            Assert.Contains("拒绝", answer.Text);
            Assert.Equal(Valletor.ValmeTro.Online.OnlineState.离线并计算过期时间失败, Valletor.ValmeTro.Online.RemoteProxy.OnlineState);
        }

        [Fact]
        public void WeeklyTamperCheckWarnsOfAChangedPageAndLinksToIt()
        {
            string[] page = { "<html><body><script src=\"a.js\"></script></body></html>" };
            Tests.Seo.SeoServer server = new Tests.Seo.SeoServer();
            server.Page("http://*", page[0]);
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(server.Address);
            NewTamperproofFolder();
            TimeSpan offset = Valletor.ValmeTro.Online.RemoteProxy.NetTime.Offset;
            try
            {
                AddSite("示例", "example.com");
                Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.Tamperproof record = Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.TamperproofManager.Instance.GetTamperproof(form.CurrentSite.ID);
                Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint point = new Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchPoint { Url = "http://example.com/", Status = Valletor.SharpSeoMaster.SeoSpirit.Tamperproof.WatchStatus.Watching };
                point.SnapshotContent = page[0];
                record.WatchPointList.Add(point);
                record.Save();
                MeasureItem check = form.StatForm.MeasureManager.MeasureItemList.Find(m => m.Host == "example.com" && m.Name == "防篡改监控");
                form.StatForm.MeasureManager.Refresh(check);
                // A page that can't be reached fails the check instead of passing as unchanged.
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:1/");
                Assert.Equal(MeasureStatus.失败, check.GetMeasure().Status);
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(server.Address);
                page[0] = page[0].Replace("a.js", "evil.js");
                server.Page("http://*", page[0]);
                // Sunday, 17:30 by the licence server's clock.
                DateTime now = DateTime.Now;
                DateTime sunday = now.Date.AddDays((7 - (int)now.DayOfWeek) % 7).AddHours(17.5);
                Valletor.ValmeTro.Online.RemoteProxy.NetTime.Offset = sunday - now;
                Settings.Default.EnableTamperproof = true;
                Settings.Default.LastTamperproofDateTime = DateTime.MinValue;
                int rows = -1;
                string link = null;
                WhenDialog<WarnMessageForm>(f =>
                {
                    ListView list = Of<ListView>(f, "lvMessage");
                    rows = list.Items.Count;
                    list.Items[0].Selected = true;
                    link = f.WarnUrl;
                    f.Close();
                });
                Call("timerTamperproof_Tick", null, EventArgs.Empty);
                for (int i = 0; i < 200 && rows < 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.Equal(1, rows);
                Assert.True(form.Enabled);
                // The warning's link opens the page that changed.
                Assert.Equal("http://example.com/", link);
                // Once the user takes the page as it is now, the next check finds a recovery and warns of nothing.
                WhenEditorSnapshotAndOk();
                Navigate("tamperproofeditwatchpoint:" + point.ID);
                Assert.Null(Valletor.ValmeTro.Measure.Function.Tamperproof.DoTamperproof());
            }
            finally
            {
                Valletor.ValmeTro.Online.RemoteProxy.NetTime.Offset = offset;
                Settings.Default.EnableTamperproof = false;
                server.Dispose();
            }
        }

        [Fact]
        public void ExitFromTheTrayMenuCloses()
        {
            Field<ToolStripMenuItem>("menuExit").PerformClick();
            Assert.True(form.IsDisposed || !form.Visible);
            Assert.False(Field<NotifyIcon>("notifyIcon").Visible);
        }
    }
}
