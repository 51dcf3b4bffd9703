using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ICSharpCode.Core;
using ICSharpCode.Core.Services;
using ICSharpCode.SharpZipLib.Zip;
using Lorveto.RapidDevelopSuit.Utilities;
using Valletor.ValmeTro.Core;
using Xunit;

namespace Tests.Core
{
    // Answers the message boxes the commands show: input boxes with Input, questions with Answer.
    class ScriptedMessages : IMessageService
    {
        public string Input;
        public bool Answer = true;
        public readonly List<string> Shown = new List<string>();
        public void ShowError(string message) { Shown.Add(message); }
        public void ShowException(Exception ex, string message) { Shown.Add(message + ex); }
        public void ShowWarning(string message) { Shown.Add(message); }
        public bool AskQuestion(string question, string caption) { Shown.Add(question); return Answer; }
        public string ShowInputBox(string caption, string dialogText, string defaultValue) { Shown.Add(dialogText + defaultValue); return Input; }
        public void ShowMessage(string message, string caption) { Shown.Add(message); }
    }

    static class Core
    {
        static bool loaded;

        // core's .addin (copied beside the tests): string processors and the strings of the commands.
        public static void LoadAddIn()
        {
            if (loaded) return;
            loaded = true;
            AddInTree.InsertAddIn(AddIn.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValmeTro.Core.addin")));
            string probe = Path.Combine(Path.GetTempPath(), "core-probe.addin");
            File.WriteAllText(probe, "<AddIn name=\"CoreProbe\"><Runtime><Import assembly=\":Tests\"/></Runtime>"
                + "<Path name=\"/ValmeTro/DataStoreProviders\"><DataStoreProvider id=\"TableList\" class=\"Tests.Core.TableListStore\"/></Path></AddIn>");
            AddInTree.InsertAddIn(AddIn.Load(probe));
        }

        static ValmeTro.AuthService.AuthServiceStandIn authService;

        // The licence / agent service stand-in on 127.0.0.1, where the setting points core's proxy.
        public static void StartAuthService()
        {
            if (authService != null) return;
            string address = "http://127.0.0.1:" + FreePort() + "/";
            authService = new ValmeTro.AuthService.AuthServiceStandIn(address);
            authService.Start();
            PropertyService.Set("ValmeTro.AuthService.Url", address + "AuthService.asmx");
        }

        public static int FreePort()
        {
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Runs a command the way the workbench does: the menu item registered in core's .addin, with its owner.
        public static void Run(object owner, string path, string id)
        {
            LoadAddIn();
            foreach (System.Windows.Forms.ToolStripItem item in MenuService.CreateMenuItems(owner, path)) {
                if (item.Name == id) {
                    item.PerformClick();
                    return;
                }
            }
            throw new Exception(id + " is not registered at " + path);
        }

        public static ScriptedMessages Messages(string input)
        {
            ScriptedMessages m = new ScriptedMessages { Input = input };
            ServiceManager.Instance.MessageService = m;
            return m;
        }

        // Empties the store of T (a type only these tests keep) and reloads it.
        public static void Clear<T>() where T : Locatable
        {
            foreach (string f in Directory.GetFiles(CacheManager<T>.Instance.Root)) File.Delete(f);
            CacheManager<T>.Instance.Reload();
        }
    }

    // A data store that keeps the tables it was set up for, registered by the test's own .addin.
    public class TableListStore : DataStoreProvider
    {
        public List<string> Tables = new List<string>();
        public TableListStore() { Id = "TableListStore"; }
        public override void Init(DataSetManager dataSet) { foreach (Table t in dataSet.Tables) Tables.Add(t.Name); }
        public override DataStoreProvider Deserialize(string content) { return XmlSerializationHelper.DeserializeObject<TableListStore>(new StringBuilder(content)); }
        public override string Serialize() { return XmlSerializationHelper.SerializeObject(this); }
        public override void BeforeExecute() { }
        public override void AfterExecute() { }
        public override void BeforeTable(string table) { }
        public override void AfterTable(string table) { }
        public override void BeforeAddRow(string table, Dictionary<string, string> row, RowContext context) { }
        public override void AddRow(string table, Dictionary<string, string> row, RowContext context) { }
        public override void AfterAddRow(string table, Dictionary<string, string> row, RowContext context) { }
    }

    [DontEncoding]
    public class PlainNote : Locatable
    {
        public string Text;
    }

    public class SecretNote : Locatable
    {
        public string Text;
    }

    [Collection("Core")]
    public class CacheManagerTests
    {
        [Fact]
        public void ItemsAreSavedEncryptedAndReloaded()
        {
            SecretNote note = new SecretNote { Text = "秘密" };
            CacheManager<SecretNote>.Instance.Save(note);
            string file = Path.Combine(CacheManager<SecretNote>.Instance.Root, note.ID + ".xml");
            Assert.DoesNotContain("秘密", File.ReadAllText(file));

            CacheManager<SecretNote>.Instance.Reload();
            Assert.Equal("秘密", CacheManager<SecretNote>.Instance.GetItem(note.ID).Text);
        }

        [Fact]
        public void DontEncodingTypesAreSavedAsPlainXml()
        {
            PlainNote note = new PlainNote { Text = "明文" };
            CacheManager<PlainNote>.Instance.Save(note);
            Assert.Contains("明文", File.ReadAllText(Path.Combine(CacheManager<PlainNote>.Instance.Root, note.ID + ".xml")));
        }

        [Fact]
        public void ItemSavedWithoutLocationIsListedAtTheRoot()
        {
            SecretNote note = new SecretNote { Text = "root" };
            CacheManager<SecretNote>.Instance.Save(note);
            Assert.Contains(note, CacheManager<SecretNote>.Instance.GetAll(""));
        }
    }

    [Collection("Core")]
    public class LicenceTests
    {
        [Fact]
        public void UserCodeIsShownWithTheAgentCode()
        {
            Core.StartAuthService();
            Core.Clear<AgentInfo>();
            new AgentInfo { AgentCode = "A01" }.Save();
            UserAuth.currentID = null;
            ScriptedMessages m = Core.Messages(null);
            Core.Run(null, "/SharpDevelop/Workbench/MainMenu/Help", "ViewUserCode");
            Assert.False(string.IsNullOrEmpty(UserAuth.currentID));
            Assert.Contains("编码：" + UserAuth.currentID + "|A01", m.Shown);
            // the device is bound to the machine's network adapter
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", UserRec.Instance.Username);
        }

        [Fact]
        public void OldUserCodeIsShown()
        {
            UserAuth.currentOldID = null;
            ScriptedMessages m = Core.Messages(null);
            Core.Run(null, "/SharpDevelop/Workbench/MainMenu/Help", "ViewUserCodeOld");
            Assert.False(string.IsNullOrEmpty(UserAuth.currentOldID));
            Assert.Contains("编码：" + UserAuth.currentOldID, m.Shown);
        }

        [Fact]
        public void ImportedLicenceTagIsSavedEncrypted()
        {
            Core.Clear<LicenseTag>();
            Core.Messages("TAG-1");
            Core.Run(null, "/SharpDevelop/Workbench/MainMenu/Help", "ImportLicenseTag");
            Core.Messages("TAG-2");
            Core.Run(null, "/SharpDevelop/Workbench/MainMenu/Help", "ImportLicenseTag");

            CacheManager<LicenseTag>.Instance.Reload();
            Assert.Single(CacheManager<LicenseTag>.Instance.GetAll());
            Assert.Equal("TAG-2", LicenseTag.DefaultTag.Tag);
            Assert.DoesNotContain("TAG-2", File.ReadAllText(Path.Combine(CacheManager<LicenseTag>.Instance.Root, LicenseTag.DefaultTag.ID + ".xml")));
        }

        [Fact]
        public void LicenceIsRefusedWithoutAStoredLicence()
        {
            Core.Clear<SharpLicense>();
            UserAuth.currentID = "DEVICE";
            Assert.False(SharpLicenseService.ValidateLicence("plugin-a", true));
        }

        [Fact]
        public void WrongStoredLicenceIsRefused()
        {
            Core.Clear<SharpLicense>();
            UserAuth.currentID = "DEVICE";
            CacheManager<SharpLicense>.Instance.Save(new SharpLicense { PluginID = "plugin-a", LicenseCode = SharpLicense.GetLicenseCode("OTHERDEVICE", "plugin-a") });
            Assert.False(SharpLicenseService.ValidateLicence("plugin-a", true));
        }

        [Fact]
        public void LicenceServiceRefuses()
        {
            Core.StartAuthService();
            UserAuth.currentID = "DEVICE";
            Assert.False(SharpLicenseService.ValidateLicence("plugin-a", false));
        }
    }

    [Collection("Core")]
    public class PluginTests
    {
        [Fact]
        public void PluginListIsFetchedAndAPackageInstalled()
        {
            Task packaged = new Task("来自插件包的任务");
            MemoryStream zip = new MemoryStream();
            using (ZipOutputStream zs = new ZipOutputStream(zip)) {
                zs.PutNextEntry(new ZipEntry("task.xml"));
                byte[] xml = Encoding.UTF8.GetBytes(XmlSerializationHelper.SerializeObject(packaged));
                zs.Write(xml, 0, xml.Length);
            }
            PluginList list = new PluginList();
            PluginItem item = new PluginItem { Name = "任务包", PluginType = PluginType.Package };
            list.Items.Add(item);

            using (Tests.Scrape.PageServer server = new Tests.Scrape.PageServer()) {
                server.Files["/plugin/pluginlist.xml"] = Encoding.UTF8.GetBytes(XmlSerializationHelper.SerializeObject(list));
                server.Files["/plugin/" + item.ID + ".rar"] = zip.ToArray();
                PropertyService.Set("ValmeTro.PluginService.Url", server.Address + "plugin/");
                ScriptedMessages m = Core.Messages(null);

                PluginManagerForm form = new PluginManagerForm();
                form.Show();
                form.UpdateList();
                ListViewItemFor(form, item.ID).Selected = true;
                form.SetupSelected();
                form.Close();
                Assert.Equal("插件安装完成，重新启动后生效。", string.Join("\n", m.Shown.ToArray()));
            }

            Assert.Contains(item.ID, PluginService.PluginList.SetupItems);
            Node imported = Array.Find(Workspace.Instance.Children, n => n.ID == packaged.ID);
            Assert.NotNull(imported);
            Workspace.Instance.removeNode(Workspace.Instance, imported);
        }

        static System.Windows.Forms.ListViewItem ListViewItemFor(PluginManagerForm form, string id)
        {
            foreach (System.Windows.Forms.ListViewItem lvi in form.Controls.OfType<System.Windows.Forms.ListView>().Single().Items)
                if (((PluginItem)lvi.Tag).ID == id) return lvi;
            throw new Exception("plugin not listed");
        }

        [Fact]
        public void PluginMakerWritesThePluginList()
        {
            string file = Path.GetTempFileName();
            PluginMakerForm maker = new PluginMakerForm();
            PluginItem item = new PluginItem { Name = "新插件", Version = "1.0" };
            maker.AddItem(item);
            maker.SaveTo(file);

            PluginList list = XmlSerializationHelper.DeserializeObject<PluginList>(file);
            Assert.Equal("新插件", list[item.ID].Name);
        }

        [Fact]
        public void ProductMakerWritesTheProductList()
        {
            string file = Path.GetTempFileName();
            ProductMakerForm maker = new ProductMakerForm();
            ProductItem item = new ProductItem { Name = "新产品" };
            maker.AddItem(item);
            maker.SaveTo(file);

            ProductMakerForm reopened = new ProductMakerForm();
            reopened.OpenFrom(file);
            reopened.SaveTo(file);
            Assert.Equal("新产品", XmlSerializationHelper.DeserializeObject<ProductList>(file)[item.ID].Name);
        }

        // 新建 lists an unnamed item, which is drawn and can be removed again.
        [Fact]
        public void MakerListsANewItem()
        {
            using (PluginMakerForm maker = new PluginMakerForm())
            {
                maker.Show();
                System.Windows.Forms.ListBox list = maker.Controls.OfType<System.Windows.Forms.ListBox>().Single();
                System.Windows.Forms.Control[] buttons = maker.Controls.OfType<System.Windows.Forms.FlowLayoutPanel>().Single().Controls.Cast<System.Windows.Forms.Control>().ToArray();
                ((System.Windows.Forms.Button)buttons.Single(b => b.Text == "新建")).PerformClick();
                list.Refresh();
                Assert.Equal("", list.GetItemText(list.SelectedItem));
                ((System.Windows.Forms.Button)buttons.Single(b => b.Text == "删除")).PerformClick();
                Assert.Empty(list.Items);
            }
        }
    }

    [Collection("Core")]
    public class WorkspaceTests
    {
        [Fact]
        public void NewTaskIsAddedAndSavedAndRemoveTaskDeletesIt()
        {
            Core.LoadAddIn();
            Core.Messages("采集任务");
            Core.Run(Workspace.Instance, "/ValmeTro/Workspace/ContextMenu/Workspace", "NewTask");
            Task task = (Task)Array.Find(Workspace.Instance.Children, n => n.Name == "采集任务");
            Assert.NotNull(CacheManager<Task>.Instance.GetItem(task.ID));

            Core.Messages(null);
            Core.Run(task, "/ValmeTro/Workspace/ContextMenu/Task", "RemoveTask");
            Assert.DoesNotContain(task, Workspace.Instance.Children);
            Assert.Null(CacheManager<Task>.Instance.GetItem(task.ID));
        }

        [Fact]
        public void TablesAreAddedRenamedAndRemoved()
        {
            Core.LoadAddIn();
            Task task = new Task("表");
            Workspace.Instance.addChild(task);
            Core.Messages("Items");
            Core.Run(task.DataSet, "/ValmeTro/Workspace/ContextMenu/DataSetManager", "NewTable");
            Table table = task.DataSet["Items"];
            Assert.NotNull(task.DataSet.DataSet.Tables["Items"]);

            Core.Messages("Goods");
            Core.Run(table, "/ValmeTro/Workspace/ContextMenu/Table", "RenameTable");
            Assert.Same(table, task.DataSet["Goods"]);
            Assert.NotNull(task.DataSet.DataSet.Tables["Goods"]);
            CacheManager<Task>.Instance.Reload();
            Assert.NotNull(CacheManager<Task>.Instance.GetItem(task.ID).DataSet["Goods"]);

            Core.Messages(null);
            Core.Run(table, "/ValmeTro/Workspace/ContextMenu/Table", "RemoveTable");
            Assert.Empty(task.DataSet.Tables);
            Assert.Empty(task.DataSet.DataSet.Tables);
            Workspace.Instance.removeNode(Workspace.Instance, task);
        }

        [Fact]
        public void ColumnIsRenamedAndAClashingNameRefused()
        {
            Core.LoadAddIn();
            Task task = new Task("列");
            Table table = task.DataSet.AddTable("T");
            Column a = new Column { Name = "a" };
            table.addChild(a);
            table.addChild(new Column { Name = "b" });

            Core.Messages("title");
            Core.Run(a, "/ValmeTro/Workspace/ContextMenu/Column", "RenameColumn");
            Assert.Equal("title", task.DataSet.DataSet.Tables["T"].Columns[0].ColumnName);

            ScriptedMessages m = Core.Messages("b");
            Core.Run(a, "/ValmeTro/Workspace/ContextMenu/Column", "RenameColumn");
            Assert.Equal("title", a.Name);
            Assert.Contains("修改列名失败：列不存在或新名字已被使用。", m.Shown);
        }

        [Fact]
        public void TaskKeepsItsTablesAndStoresWhenSavedAndReloaded()
        {
            Task task = new Task("保存");
            task.DataSet.AddTable("T").addChild(new Column { Name = "c" });
            Core.Run(task, "/ValmeTro/Workspace/ContextMenu/Task", "AddDataStoreProvider");
            CacheManager<Task>.Instance.Reload();
            Task reloaded = CacheManager<Task>.Instance.GetItem(task.ID);
            Assert.Equal("c", reloaded.DataSet["T"].Columns[0].Name);
            TableListStore store = Assert.IsType<TableListStore>(reloaded.Children[1]);
            Assert.Equal(new[] { "T" }, store.Tables.ToArray());
            Assert.Same(reloaded, store.GetParent<Task>());
            CacheManager<Task>.Instance.Remove(reloaded);
        }

        [Fact]
        public void WorkspacePadShowsANewTask()
        {
            WorkspacePad pad = new WorkspacePad();
            System.Windows.Forms.TreeView tree = (System.Windows.Forms.TreeView)pad.Control;
            Core.Messages("显示的任务");
            Core.Run(Workspace.Instance, "/ValmeTro/Workspace/ContextMenu/Workspace", "NewTask");
            Task task = (Task)Array.Find(Workspace.Instance.Children, n => n.Name == "显示的任务");
            System.Windows.Forms.TreeNode node = tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Single(n => n.Tag == task);
            Assert.Equal("显示的任务", node.Text);
            Assert.Equal("DataSet", node.Nodes[0].Text);
            Workspace.Instance.removeNode(Workspace.Instance, task);
            Assert.DoesNotContain(node, tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>());
        }

        [Fact]
        public void InnerTextProcessorIsFoundByItsContentAndStripsTags()
        {
            Core.LoadAddIn();
            IStringProcessor prototype = StringProcesserFactory.Instance.Processers["获取InnerText"];
            IStringProcessor processor = StringProcesserFactory.Instance.GetProcessorByContent(prototype.ID + "|" + prototype.NewInstance().Serialize());
            Assert.Equal("价格 100 元 & 运费", processor.Process("<b>价格</b> 100 元 &amp; <i>运费</i>", new List<string>()));
        }
    }

    [Collection("Core")]
    public class SaveDataSetTests
    {
        [Fact]
        public void DataSetIsSavedAsXml()
        {
            Task task = new Task("导出");
            task.DataSet.AddTable("T").addChild(new Column { Name = "c" });
            task.DataSet.DataSet.Tables["T"].Rows.Add("值");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            // Mono's save dialog is a form of its own: type the file name into it and press its default button.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate {
                timer.Stop();
                foreach (System.Windows.Forms.Form f in new List<System.Windows.Forms.Form>(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>())) {
                    if (f.AcceptButton == null || f.Text != "Save As") continue;
                    foreach (System.Windows.Forms.Control c in f.Controls) {
                        System.Windows.Forms.ComboBox name = c as System.Windows.Forms.ComboBox;
                        if (name != null && name.DropDownStyle != System.Windows.Forms.ComboBoxStyle.DropDownList) name.Text = file;
                    }
                    f.AcceptButton.PerformClick();
                }
            };
            timer.Start();
            Core.Run(task.DataSet, "/ValmeTro/Workspace/ContextMenu/DataSetManager", "SaveDataSet");
            Assert.Contains("值", File.ReadAllText(file));
        }
    }
}
