using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Valletor.SharpShooter.Core;
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;
using Xunit;

namespace Tests.Shooter
{
    // Under Mono the WebBrowser loads no page, so the tests raise the page events a browser would.
    public class PageBrowser : WebBrowser
    {
        public void Complete(string url)
        {
            OnDocumentCompleted(new WebBrowserDocumentCompletedEventArgs(new Uri(url)));
        }
    }

    public class ProbeFunction : FunctionItem
    {
        public static int Done;
        public override string Category { get { return "测试"; } }
        public override void Do() { Done++; }
    }

    public class TestNavigatorPad : NavigatorPad
    {
        protected override string HelpPage { get { return "about:blank"; } }
    }

    static class Shooter
    {
        // 006's .addin (copied beside the tests) and one that registers a navigator function.
        public static void LoadAddIns()
        {
            AddInTree.InsertAddIn(AddIn.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharpShooter.Core.addin")));
            string probe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shooter-probe.addin");
            File.WriteAllText(probe, "<AddIn name=\"ShooterProbe\"><Runtime><Import assembly=\":Tests\"/></Runtime>"
                + "<Path name=\"/SharpShooter/Function\"><FunctionItem id=\"Probe\" name=\"探针\" class=\"Tests.Shooter.ProbeFunction\"/></Path></AddIn>");
            AddInTree.InsertAddIn(AddIn.Load(probe));
        }

        public static void Pump(Func<bool> until)
        {
            for (int i = 0; i < 200 && !until(); i++) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
        }

        public static WebForm Saved(string name, bool needStartup)
        {
            WebForm f = new WebForm();
            f.Name = name + Guid.NewGuid().ToString("N");
            f.NeedStartup = needStartup;
            f.NeedSubmit = false;
            f.Url = "http://127.0.0.1:9/none";
            CacheManager<WebForm>.Instance.Save(f);
            return f;
        }

        public static string Console(System.Action run)
        {
            TextWriter old = System.Console.Out;
            StringWriter w = new StringWriter();
            System.Console.SetOut(w);
            try { run(); } finally { System.Console.SetOut(old); }
            return w.ToString();
        }

        public static T Panel<T>()
        {
            LoadAddIns();
            return AddInTree.BuildItems<DialogPanelDescriptor>("/SharpDevelop/Dialogs/OptionsDialog", null).Select(d => d.DialogPanel).OfType<T>().Single();
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls) {
                T t = c as T;
                if (t != null && match(t)) return t;
                T inner = Find(c, match);
                if (inner != null) return inner;
            }
            return null;
        }
    }

    [Collection("Shooter")]
    public class WebFormRunnerTests
    {
        [Fact]
        public void FormIsStartedSubmittedAndCheckedAgainstTheTargetUrl()
        {
            WebForm form = new WebForm();
            form.Url = "http://127.0.0.1/login?u=[user]";
            form.TargetUrl = "welcome?u=[user]";
            form.SubmitMode = SubmitMode.脚本提交;
            form.StartInterval = 50;
            WebFormData data = new WebFormData();
            data.Data["user"] = "bob";
            PageBrowser browser = new PageBrowser();
            WebFormRunner runner = new WebFormRunner(form, data, browser);
            bool submitted = false;
            runner.AfterSubmit += delegate { submitted = true; };

            runner.Run(20000, false);
            browser.Complete("http://127.0.0.1/login?u=bob");
            Shooter.Pump(() => submitted);
            Assert.True(submitted);
            Assert.False(runner.Finished);
            browser.Complete("http://127.0.0.1/welcome?u=bob");

            Assert.True(runner.Finished);
            Assert.True(runner.Successed);
        }

        [Fact]
        public void StartPageOnTheFailedUrlFailsTheForm()
        {
            WebForm form = new WebForm();
            form.Url = "http://127.0.0.1/login";
            form.StartFailedURL = "error";
            PageBrowser browser = new PageBrowser();
            WebFormRunner runner = new WebFormRunner(form, new WebFormData(), browser);
            runner.Run(20000, false);
            browser.Complete("http://127.0.0.1/error.html");
            Assert.True(runner.Finished);
            Assert.False(runner.Successed);
        }

        [Fact]
        public void PageThatNeverLoadsTimesOut()
        {
            WebForm form = new WebForm();
            form.Url = "http://127.0.0.1:9/none";
            WebFormRunner runner = new WebFormRunner(form, new WebFormData(), new PageBrowser());
            bool timedOut = false;
            runner.OnTimeout += delegate { timedOut = true; };
            runner.Run(300, true);
            Assert.True(timedOut);
            Assert.True(runner.Finished);
            Assert.False(runner.Successed);
        }
    }

    [Collection("Shooter")]
    public class StepFormTests
    {
        [Fact]
        public void ChainStopsAtTheFirstFailedStep()
        {
            WebForm ok = Shooter.Saved("ok", false), never = Shooter.Saved("never", true), after = Shooter.Saved("after", false);
            StepForm chain = new StepForm();
            chain.Steps.AddRange(new[] { ok.ID, never.ID, after.ID });
            bool result = true;
            string log = Shooter.Console(() => result = chain.Run(new WebFormData(), new PageBrowser(), 300));
            Assert.False(result);
            Assert.Contains(ok.Name, log);
            Assert.Contains(never.Name, log);
            Assert.DoesNotContain(after.Name, log);
        }

        [Fact]
        public void StopEndsTheChain()
        {
            WebForm never = Shooter.Saved("never", true), after = Shooter.Saved("after", false);
            StepForm chain = new StepForm();
            chain.Steps.AddRange(new[] { never.ID, after.ID });
            Timer stop = new Timer { Interval = 200 };
            stop.Tick += delegate { stop.Stop(); chain.Stop(); };
            stop.Start();
            bool result = true;
            DateTime start = DateTime.Now;
            string log = Shooter.Console(() => result = chain.Run(new WebFormData(), new PageBrowser(), 60000));
            Assert.False(result);
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(30));
            Assert.DoesNotContain(after.Name, log);
        }

        [Fact]
        public void ManagerMakesAChainOfSavedForms()
        {
            WebForm form = Shooter.Saved("step", false);
            StepFormManager manager = new StepFormManager();
            manager.Show();
            Shooter.Find<Button>(manager, b => b.Text == "新建").PerformClick();
            ComboBox forms = Shooter.Find<ComboBox>(manager, c => true);
            forms.SelectedItem = forms.Items.Cast<WebForm>().Single(f => f.ID == form.ID);
            Shooter.Find<Button>(manager, b => b.Text == "添加").PerformClick();
            Shooter.Find<Button>(manager, b => b.Text == "保存").PerformClick();
            manager.Close();

            CacheManager<StepForm>.Instance.Reload();
            StepForm chain = CacheManager<StepForm>.Instance.GetAll().Single(s => s.Steps.Contains(form.ID));
            Assert.Equal(new[] { form.ID }, chain.Steps);
            CacheManager<StepForm>.Instance.Remove(chain);
        }
    }

    [Collection("Shooter")]
    public class WebFormStoreTests
    {
        [Fact]
        public void SavedFormLoadsBackAndItsCloneTakesTheData()
        {
            WebForm form = new WebForm();
            form.Name = "发布";
            form.Url = "http://127.0.0.1/post?id=[id]";
            form.SubmitAction = new ButtonAction { ElementLocation = "form|0.1" };
            form.Fields.Add(new TextField { ElementLocation = "name|title", AttributeName = "title" });
            form.Fields.Add(new CheckBoxField { ElementLocation = "id|top", AttributeName = "true" });
            form.Fields.Add(new OptionField { ElementLocation = "id|cat", AttributeName = "cat" });
            form.DataGetters.Add(new HtmlBlockDataGetter { FieldName = "body" });
            CacheManager<WebForm>.Instance.Save(form);
            CacheManager<WebForm>.Instance.Reload();

            WebForm loaded = CacheManager<WebForm>.Instance.GetItem(form.ID);
            Assert.Equal(new[] { typeof(TextField), typeof(CheckBoxField), typeof(OptionField) }, loaded.Fields.Select(f => f.GetType()));
            Assert.IsType<ButtonAction>(loaded.SubmitAction);
            Assert.Equal("body", loaded.DataGetters.Single().FieldName);

            WebForm copy = (WebForm)loaded.Clone();
            WebFormData data = new WebFormData();
            data.Data["id"] = "42";
            copy.CheckURL(data);
            Assert.Equal("http://127.0.0.1/post?id=42", copy.Url);
            Assert.Equal("http://127.0.0.1/post?id=[id]", loaded.Url);
            CacheManager<WebForm>.Instance.Remove(loaded);
        }

        [Fact]
        public void DesignerDocumentSavesTheForm()
        {
            WebForm form = Shooter.Saved("design", true);
            WebFormContent content = new WebFormContent(form);
            WebFormContentBinding binding = new WebFormContentBinding();
            Assert.True(binding.CanCreateContent(content));
            WebFormViewContent view = (WebFormViewContent)binding.CreateContent(content);
            Assert.IsType<WebFormEditor>(view.Control);
            Assert.Same(content, view.getContent());

            form.Url = "http://127.0.0.1/changed";
            view.Save();
            CacheManager<WebForm>.Instance.Reload();
            Assert.Equal("http://127.0.0.1/changed", CacheManager<WebForm>.Instance.GetItem(form.ID).Url);
            CacheManager<WebForm>.Instance.Remove(form);
        }

        [Fact]
        public void TreePadShowsSavedFormsByFolder()
        {
            WebForm form = new WebForm();
            form.Name = "tree" + Guid.NewGuid().ToString("N");
            form.Location = "博客";
            CacheManager<WebForm>.Instance.Save(form);
            Shooter.LoadAddIns();
            PadDescriptor pad = AddInTree.BuildItems<PadDescriptor>("/SharpDevelop/Workbench/Pads", null).Single(p => p.Class == typeof(WebFormTreePad).FullName);
            TreeView tree = Shooter.Find<TreeView>(pad.PadContent.Control, t => true);
            Assert.Equal(form.Name, tree.Nodes["博客"].Nodes[form.ID].Text);
            CacheManager<WebForm>.Instance.Remove(form);
        }
    }

    [Collection("Shooter")]
    public class ShooterPartsTests
    {
        [Fact]
        public void NavigatorShowsRegisteredFunctionsAndRunsTheClickedOne()
        {
            Shooter.LoadAddIns();
            Control pad = new TestNavigatorPad().Control;
            TreeView tree = Shooter.Find<TreeView>(pad, t => true);
            TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "测试").Nodes[0];
            Assert.Equal("探针", node.Text);
            int before = ProbeFunction.Done;
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
            Assert.Equal(before + 1, ProbeFunction.Done);
        }

        [Fact]
        public void RegisteredBlockGetterIsEditedAndCutsItsBlock()
        {
            Shooter.LoadAddIns();
            HtmlDocumentDataGetter getter = HtmlDocumentDataGetterDoozer.DataGetters.OfType<HtmlBlockDataGetter>().Single().NewInstance();
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate {
                HtmlBlockDataGetterEditor dlg = Application.OpenForms.OfType<HtmlBlockDataGetterEditor>().FirstOrDefault();
                if (dlg == null) return;
                answer.Stop();
                dlg.FieldName = "second";
                dlg.BlockLocation.StartTag = "<ul>";
                dlg.BlockLocation.StartWith = "<li>";
                dlg.BlockLocation.StartIndex = 2;
                dlg.BlockLocation.EndWith = "</li>";
                dlg.BlockLocation.IncludeTag = false;
                dlg.DialogResult = DialogResult.OK;
            };
            answer.Start();
            Assert.True(getter.ShowEditor());
            Assert.Equal("second", getter.FieldName);
            string html = "<li>x</li><ul><li>a</li><li>b<script>go()</script></li></ul>";
            Assert.Equal("b", ((HtmlBlockDataGetter)getter).BlockLocation.GetBlock(html));
        }

        [Fact]
        public void BlockWithoutEndMarkRunsToTheEndAndAMissingEndMarkGivesNothing()
        {
            HtmlBlockLocation open = new HtmlBlockLocation { StartWith = "<p>" };
            Assert.Equal("<p>tail</p>", open.GetBlock("<b>x</b><p>tail</p>"));
            HtmlBlockLocation missing = new HtmlBlockLocation { StartWith = "<p>", EndWith = "</div>" };
            Assert.Equal("", missing.GetBlock("<p>tail</p>"));
        }

        [Fact]
        public void TagGetterEditorCancelKeepsTheGetter()
        {
            HtmlTagDataGetter getter = new HtmlTagDataGetter { TagLocation = "id|a", AttributeName = "href", FieldName = "link" };
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate {
                HtmlTagDataGetterEditor dlg = Application.OpenForms.OfType<HtmlTagDataGetterEditor>().FirstOrDefault();
                if (dlg == null) return;
                answer.Stop();
                Assert.Equal("link", dlg.Fieldname);
                dlg.Fieldname = "other";
                dlg.DialogResult = DialogResult.Cancel;
            };
            answer.Start();
            Assert.False(getter.ShowEditor());
            Assert.Equal("link", getter.FieldName);
        }

        [Fact]
        public void RunnerOptionsAreStored()
        {
            int old = WebRunnerOption.Instance.LoginTimeout;
            WebRunnerOptionPanel panel = Shooter.Panel<WebRunnerOptionPanel>();
            panel.LoadPanelContents();
            Assert.Equal(old.ToString(), panel.Get<TextBox>("LoginTimeout").Text);
            panel.Get<TextBox>("LoginTimeout").Text = "1234";
            Assert.True(panel.StorePanelContents());
            Assert.Equal(1234, PropertyService.Get("CyleroTools.WebRunner", new Properties()).Get("LoginTimeout", 0));
            // A box that is not a number is refused with a warning, and nothing is stored.
            ICSharpCode.Core.Services.IMessageService messages = ICSharpCode.Core.Services.ServiceManager.Instance.MessageService;
            ICSharpCode.Core.Services.ServiceManager.Instance.MessageService = new Tests.Core.ScriptedMessages();
            panel.Get<TextBox>("LoginTimeout").Text = "abc";
            Assert.False(panel.StorePanelContents());
            ICSharpCode.Core.Services.ServiceManager.Instance.MessageService = messages;
            Assert.Equal(1234, WebRunnerOption.Instance.LoginTimeout);
            WebRunnerOption.Instance.LoginTimeout = old;
            WebRunnerOption.Instance.Set();
        }

        [Fact]
        public void SecurityOptionsAreStored()
        {
            SecurityOptionPanel panel = Shooter.Panel<SecurityOptionPanel>();
            panel.LoadPanelContents();
            Assert.False(panel.Get<CheckBox>("LocalLicense").Checked);
            panel.Get<CheckBox>("LocalLicense").Checked = true;
            panel.StorePanelContents();
            Assert.True(PropertyService.Get("CyleroTools.Security", new Properties()).Get("LocalLicense", false));
            SecurityOption.Instance.LocalLicense = false;
            SecurityOption.Instance.Set();
        }

        [Fact]
        public void FillerTextHasTheAskedLength()
        {
            Assert.Equal(12, WebFormUtil.GetRandCnString(12).Length);
            Assert.Equal(12, WebFormUtil.GetRandEnString(12).Length);
        }
    }
}
