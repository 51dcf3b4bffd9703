using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.Core.Services;
using ICSharpCode.SharpDevelop.Gui;
using Tests.Scrape;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.DataStore;
using Valletor.ValmeTro.HtmlDataSource;
using Xunit;
using Task = Valletor.ValmeTro.Core.Task;

namespace Tests.SharpDevelop
{
    // Answers the input box the way a user types into it.
    class TypedAnswers : IMessageService
    {
        public string Answer, Caption;
        public Exception Error;
        public void ShowError(string message) { Error = new Exception(message); }
        public void ShowException(Exception ex, string message) { Error = ex; }
        public void ShowWarning(string message) { }
        public bool AskQuestion(string question, string caption) { return true; }
        public string ShowInputBox(string caption, string dialogText, string defaultValue) { Caption = caption; return Answer; }
        public void ShowMessage(string message, string caption) { }
    }

    [Collection("Core")]
    public class WorkbenchTests
    {
        // The workbench program loads every .addin of its AddIns folder; every class they name exists and every
        // registered path builds all its items.
        [Fact]
        public void StartLoadsEveryAddInAndBuildsEachPath()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Valletor.ValmeTro.Workbench.Program.LoadAddIns(dir);

            string[] files = Directory.GetFiles(Path.Combine(dir, "AddIns"), "*.addin");
            Assert.Equal(9, files.Length); // 001, 002, 005, 006, 008, 009, 010, the stand-in's and the program's own
            foreach (string file in files) {
                AddIn addIn = AddIn.Load(file);
                foreach (string path in addIn.Paths.Keys) {
                    AddInTreeNode node = AddInTree.GetTreeNode(path);
                    foreach (Codon codon in node.Codons)
                        if (codon.Properties.Contains("class"))
                            Assert.True(codon.AddIn.FindType(codon.Properties["class"]) != null, codon.ToString());
                    Assert.Equal(node.Codons.Count, AddInTree.BuildItems<object>(path, null).Count);
                }
            }
        }

        // A task of the workspace runs from its context menu: its crawl fetches the pages of a local server and its
        // database provider stores the rows.
        [Fact]
        public void TaskRunsFromItsWorkspaceMenu()
        {
            Valletor.ValmeTro.Workbench.Program.LoadAddIns(AppDomain.CurrentDomain.BaseDirectory);
            using (PageServer server = new PageServer()) {
                server.Pages["/list"] = "<ul><li><a href='/item/1'>1</a></li></ul>";
                server.Pages["/item/1"] = "<html><body><h1>Item one</h1></body></html>";
                Task task = new Task("run");
                DatabaseProvider provider = Scrape.Scrape.TaskWithDatabase(task, "items:url,name");
                Scrape.Scrape.CreateTable(provider, provider.Entites[0]);
                HtmlDataSource source = new HtmlDataSource();
                task.addChild(source);
                HtmlUrlListPage list = new HtmlUrlListPage { Name = "list", Encoding = "utf-8" };
                list.Urls.Add(server.Address + "list");
                list.UrlBlock.Name = "links";
                list.UrlBlock.TargetTable = "links";
                source.addChild(list);
                HtmlContentPage item = new HtmlContentPage { Name = "item", Encoding = "utf-8" };
                item.addChild(Scrape.Scrape.Block("item", "items", "//h1", "name=."));
                list.addChild(item);

                MenuService.CreateContextMenu(task, "/ValmeTro/Workspace/ContextMenu/Task").Items["RunTask"].PerformClick();

                System.Data.DataTable stored = null;
                for (int i = 0; i < 200 && (stored == null || stored.Rows.Count == 0); i++) {
                    System.Threading.Thread.Sleep(100);
                    stored = Scrape.Scrape.Query(provider, "select name from items");
                }
                Assert.Equal("Item one", stored.Rows[0]["name"]);
                Assert.Contains("/item/1", server.Requests);
            }
        }

        // A view's tab closes while the focus is inside the view (the database store's 创建表 button).
        [Fact]
        public void ViewClosesWithTheFocusInside()
        {
            Valletor.ValmeTro.Workbench.Program.LoadAddIns(AppDomain.CurrentDomain.BaseDirectory);
            WorkbenchSingleton.InitializeWorkbench();
            WorkbenchSingleton.MainForm.Show();
            // The database store's binding makes the view (ContentService's list of bindings is read once, maybe before 009's add-in).
            WorkbenchSingleton.Workbench.ShowView((IViewContent)new DatabaseContentBinding().CreateContent(Scrape.Scrape.TaskWithDatabase(new Task("view"), "items:url,name")));
            IViewContent view = WorkbenchSingleton.Workbench.ActiveContent;
            Func<Control, Control> create = null;
            create = c => c.Text == "创建表" ? c : c.Controls.Cast<Control>().Select(create).FirstOrDefault(f => f != null);
            Assert.True(create(view.Control).Focus());

            view.WorkbenchWindow.CloseWindow(true);
            Application.DoEvents();
            Assert.Empty(WorkbenchSingleton.Workbench.ViewContentCollection);
        }

        // 008's .addin puts Help > 导入授权码 (ImportLicenseTagCommand) into the main menu.
        [Fact]
        public void MainMenuRunsCommandRegisteredInAddIn()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValmeTro.Core.addin");
            AddInTree.InsertAddIn(AddIn.Load(file)); // left out when already loaded
            LicenseTag before = LicenseTag.DefaultTag;
            TypedAnswers user = new TypedAnswers { Answer = "TAG-" + Guid.NewGuid().ToString("N") };
            IMessageService old = ServiceManager.Instance.MessageService;
            ServiceManager.Instance.MessageService = user;
            try {
                DefaultWorkbench workbench = new DefaultWorkbench();
                workbench.InitializeWorkspace();
                MenuStrip menu = workbench.MainMenuStrip;
                ToolStripMenuItem help = (ToolStripMenuItem)menu.Items["Help"];
                help.DropDownItems["ImportLicenseTag"].PerformClick();

                Assert.Null(user.Error);
                Assert.Equal("导入授权码", user.Caption);
                Assert.Equal(user.Answer, LicenseTag.DefaultTag.Tag);
            } finally {
                ServiceManager.Instance.MessageService = old;
                if (before == null && LicenseTag.DefaultTag != null) CacheManager<LicenseTag>.Instance.Remove(LicenseTag.DefaultTag);
                else if (before != null) before.Save();
            }
        }
    }
}
