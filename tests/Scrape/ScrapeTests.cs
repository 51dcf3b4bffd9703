using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.Core.Services;
using Lorveto.RapidDevelopSuit.SqlEngine;
using Tests.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.DataStore;
using Valletor.ValmeTro.HtmlDataSource;
using Xunit;
using Task = Valletor.ValmeTro.Core.Task;

namespace Tests.Scrape
{
    // Serves the pages (path and query → html) and files (→ bytes) the test writes on 127.0.0.1 and notes each request.
    class PageServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Requests = new List<string>();
        public readonly string Address;

        public PageServer()
        {
            Address = "http://127.0.0.1:" + Tests.Core.Core.FreePort() + "/";
            listener.Prefixes.Add(Address);
            listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
        }

        void Run()
        {
            while (true) {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch { return; }
                string html;
                byte[] body;
                lock (Requests) Requests.Add(c.Request.Url.PathAndQuery);
                if (!Files.TryGetValue(c.Request.Url.PathAndQuery, out body) && Pages.TryGetValue(c.Request.Url.PathAndQuery, out html))
                    body = System.Text.Encoding.UTF8.GetBytes(html);
                c.Response.StatusCode = body != null ? 200 : 404;
                body = body ?? new byte[0];
                c.Response.ContentLength64 = body.Length;
                // a client that gives up (its timeout) leaves an error on this thread, which must not end the test run
                try {
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                } catch (HttpListenerException) {
                } catch (IOException) {
                }
            }
        }

        public void Dispose() { listener.Close(); }
    }

    static class Scrape
    {
        static bool loaded;

        // 010's and 009's .addin files (copied beside the tests): URL parameter kinds and tree menus.
        public static void LoadAddIn()
        {
            if (loaded) return;
            loaded = true;
            foreach (string name in new[] { "ValmeTro.HtmlDataSource.addin", "ValmeTro.DataStore.addin" })
                AddInTree.InsertAddIn(AddIn.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name)));
        }

        // Clicks the tree menu item id of the node's context menu.
        public static void Run(object node, string menu, string id)
        {
            LoadAddIn();
            Tests.Core.Core.Run(node, "/ValmeTro/Workspace/ContextMenu/" + menu, id);
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scrape-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A task whose data set has the tables given as "table:col,col", with a database provider
        // over a new SQLite file that maps them and has their tables created.
        public static DatabaseProvider TaskWithDatabase(Task task, params string[] tables)
        {
            foreach (string t in tables) {
                string[] parts = t.Split(':');
                Table table = task.DataSet.AddTable(parts[0]);
                foreach (string c in parts[1].Split(','))
                    table.addChild(new Column { Name = c });
            }
            DatabaseProvider provider = new DatabaseProvider();
            provider.DataSourceItem = new DataSourceItem { ConnectionString = "Data Source=" + Path.Combine(TempDir(), "scrape.db") };
            provider.Init(task.DataSet);
            task.addChild(provider);
            return provider;
        }

        public static void CreateTable(DatabaseProvider provider, Entity entity)
        {
            Lorveto.RapidDevelopSuit.SqlEngine.DataSource ds = provider.DataSourceItem.GetDataSource();
            new AdoSqlHelper(ds).ExecuteNonQuery(new SqlString(new Mapping2Ddl(ds.DbDialect).CreateTableScript(entity)));
        }

        public static DataTable Query(DatabaseProvider provider, string sql)
        {
            return new AdoSqlHelper(provider.DataSourceItem.GetDataSource()).GetDataSet(new SqlString(sql)).Tables[0];
        }

        public static void Store(DatabaseProvider provider, string table, Dictionary<string, string> row)
        {
            RowContext context = new RowContext();
            provider.BeforeAddRow(table, row, context);
            provider.AddRow(table, row, context);
            provider.AfterAddRow(table, row, context);
        }

        public static HtmlXmlBlock Block(string name, string table, string root, params string[] fields)
        {
            HtmlXmlBlock block = new HtmlXmlBlock { Name = name, TargetTable = table, RootPath = root };
            foreach (string f in fields) {
                string[] p = f.Split('=');
                block.Items.Add(new HtmlXmlBlockItem { Fieldname = p[0], Xpath = p[1], ValueType = XPathValueType.InnerText });
            }
            return block;
        }

        // Answers the first dialog that shows and matches, as soon as it shows.
        public static void Answer(Predicate<Form> match, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate {
                foreach (Form f in Application.OpenForms) {
                    if (match(f)) {
                        timer.Stop();
                        answer(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        // Mono's open file dialog: its second combo box takes the file name.
        public static void AnswerOpenFile(string path)
        {
            Answer(f => f.Text == "Open", f => {
                List<Control> boxes = new List<Control>();
                foreach (Control c in f.Controls) {
                    if (c.GetType() == typeof(ComboBox)) boxes.Add(c);
                }
                boxes[1].Text = path;
                foreach (Control c in f.Controls) {
                    if (c is Button && c.Text == "Open") ((Button)c).PerformClick();
                }
            });
        }
    }

    [Collection("Core")]
    public class ExtractionTests
    {
        const string Html = "<html><body><p>head</p><ul><li><a href='/b/1'>One</a><i>1.5</i></li><li><a href='/b/2'>Two</a><i>2.5</i></li></ul>" +
                            "<div>[price=10][price=20]</div></body></html>";

        [Fact]
        public void PageTemplateExtractsBlocksIntoTables()
        {
            HtmlContentPage page = new HtmlContentPage();
            HtmlXmlBlock books = Scrape.Block("books", "books", "//li", "title=a");
            books.Location.StartWith = "<ul";
            books.Location.EndWith = "</ul>";
            books.Items.Add(new HtmlXmlBlockItem { Fieldname = "source", IsSystemValue = true, SystemValueName = "0" });
            page.addChild(books);
            HtmlXmlBlock prices = Scrape.Block("prices", "books", "//li", "price=i");
            page.addChild(prices);
            page.MergeList.Add("books+prices");
            ThreadContext context = new ThreadContext();
            context.Parameters.Add("http://127.0.0.1/list");

            DataSet ds = HtmlPageDataExtractor.NewInstance.GetDataSet(page, Html, null, context);

            DataTable table = ds.Tables["books"];
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("Two", table.Rows[1]["title"]);
            Assert.Equal("2.5", table.Rows[1]["price"]);
            Assert.Equal("http://127.0.0.1/list", table.Rows[0]["source"]);
        }

        [Fact]
        public void TagBlockGivesTheTextsBetweenItsTags()
        {
            HtmlContentPage page = new HtmlContentPage();
            HtmlTagBlock block = new HtmlTagBlock { Name = "tags", TargetTable = "prices" };
            block.Location.StartWith = "<div>";
            block.Location.EndWith = "</div>";
            block.Items.Add(new HtmlTagBlockItem { Fieldname = "price", BeginTag = "[price=", EndTag = "]" });
            page.addChild(block);

            DataSet ds = HtmlPageDataExtractor.NewInstance.GetDataSet(page, Html, null);

            Assert.Equal(new object[] { "10", "20" }, new object[] { ds.Tables["prices"].Rows[0]["price"], ds.Tables["prices"].Rows[1]["price"] });
        }

        [Fact]
        public void BlockThatFindsNothingAddsNoRows()
        {
            HtmlContentPage page = new HtmlContentPage();
            HtmlXmlBlock block = Scrape.Block("none", "t", "//li", "title=a");
            block.Location.StartWith = "<table";
            page.addChild(block);

            DataSet ds = HtmlPageDataExtractor.NewInstance.GetDataSet(page, Html, null);

            Assert.Equal(0, ds.Tables.Count);
        }
    }

    [Collection("Core")]
    public class UrlTemplateTests
    {
        [Fact]
        public void TextFileParametersExpandToEveryCombination()
        {
            Scrape.LoadAddIn();
            string dir = Scrape.TempDir();
            File.WriteAllLines(Path.Combine(dir, "k.txt"), new[] { "a", "b" });
            File.WriteAllLines(Path.Combine(dir, "p.txt"), new[] { "1", "2" });

            List<List<string>> urls = new UrlParser("http://127.0.0.1/s?q={从文本文件提取|" + Path.Combine(dir, "k.txt") +
                                                    "}&p={从文本文件提取|" + Path.Combine(dir, "p.txt") + "}").GetAllUrl(new ThreadContext());

            Assert.Equal(4, urls.Count);
            Assert.Equal(new List<string> { "http://127.0.0.1/s?q=b&p=1", "b", "1" }, urls[2]);
        }

        [Fact]
        public void TemplateWithoutParametersIsItsOwnUrl()
        {
            Assert.Equal(new List<string> { "http://127.0.0.1/plain" }, new UrlParser("http://127.0.0.1/plain").GetAllUrl(null)[0]);
        }
    }

    [Collection("Core")]
    public class CrawlTests
    {
        [Fact]
        public void CrawlFollowsLinksStoresRowsAndKeepsHistory()
        {
            Scrape.LoadAddIn();
            using (PageServer server = new PageServer()) {
                server.Pages["/list?k=a"] = "<ul><li><a href='/item/1'>1</a></li><li><a href='item/2'>2</a></li></ul>";
                server.Pages["/list?k=b"] = "<ul><li><a href='/item/1'>1</a></li></ul>";
                server.Pages["/item/1"] = "<html><body><h1>Item one</h1></body></html>";
                server.Pages["/item/2"] = "<html><body><h1>Item two</h1></body></html>";
                string keywords = Path.Combine(Scrape.TempDir(), "k.txt");
                File.WriteAllLines(keywords, new[] { "a", "b" });

                Task task = new Task("crawl");
                DatabaseProvider provider = Scrape.TaskWithDatabase(task, "items:url,name");
                provider.Entites[0].Properties["url"].IsPrimaryKey = true;
                Scrape.CreateTable(provider, provider.Entites[0]);
                HtmlDataSource source = new HtmlDataSource();
                task.addChild(source);
                HtmlUrlListPage list = new HtmlUrlListPage { Name = "list", Encoding = "utf-8", RecordHistroy = true };
                list.Urls.Add(server.Address + "list?k={从文本文件提取|" + keywords + "}");
                list.UrlBlock.Name = "links";
                list.UrlBlock.TargetTable = "links";
                source.addChild(list);
                HtmlContentPage item = new HtmlContentPage { Name = "item", Encoding = "utf-8" };
                item.addChild(Scrape.Block("item", "items", "//h1", "name=."));
                list.addChild(item);

                for (int run = 0; run < 2; run++) {
                    foreach (TaskThreadGroup group in source.GetTaskThreadGroupList())
                        foreach (ITaskThread thread in group.Threads) {
                            thread.Run();
                            Assert.Equal("完成", thread.Status);
                        }
                }

                Assert.Equal(2, server.Requests.FindAll(r => r.StartsWith("/list")).Count);
                Assert.Equal(6, task.DataSet.DataSet.Tables["items"].Rows.Count);
                DataTable stored = Scrape.Query(provider, "select url, name from items order by url");
                Assert.Equal(2, stored.Rows.Count);
                Assert.Equal(server.Address + "item/2", stored.Rows[1]["url"]);
                Assert.Equal("Item two", stored.Rows[1]["name"]);
                Assert.True(source.TaskHistroyManager.Contains(server.Address + "list?k=b"));
            }
        }
    }

    [Collection("Core")]
    public class StoreTests
    {
        [Fact]
        public void ProviderStoresRowsOnceAndOnlyForItsTables()
        {
            Task task = new Task("store");
            DatabaseProvider provider = Scrape.TaskWithDatabase(task, "books:title,price", "skipped:title");
            provider.Entites[0].Properties["title"].IsPrimaryKey = true;
            Scrape.CreateTable(provider, provider.Entites[0]);
            Scrape.CreateTable(provider, provider.Entites[1]);
            provider.SaveToDbTables.Remove("skipped");

            Scrape.Store(provider, "books", new Dictionary<string, string> { { "title", "O'Brien" }, { "price", "1" } });
            Scrape.Store(provider, "books", new Dictionary<string, string> { { "title", "O'Brien" }, { "price", "2" } });
            Scrape.Store(provider, "skipped", new Dictionary<string, string> { { "title", "x" } });

            DataTable books = Scrape.Query(provider, "select title, price from books");
            Assert.Equal(1, books.Rows.Count);
            Assert.Equal("1", books.Rows[0]["price"]);
            Assert.Equal(0, Scrape.Query(provider, "select * from skipped").Rows.Count);
        }

        [Fact]
        public void SourceForgePluginAddsMirrorAndSplitsProjectInfo()
        {
            Task task = new Task("plugin");
            DatabaseProvider provider = Scrape.TaskWithDatabase(task, "downloads:url,projectname,mirrorurl", "Projects:projectname,info");
            provider.Entites.ForEach(e => Scrape.CreateTable(provider, e));
            new AdoSqlHelper(provider.DataSourceItem.GetDataSource()).ExecuteNonQuery(new SqlString("create table project_property (name varchar(100), propertyname varchar(100), propertyvalue varchar(100))"));
            provider.PluginClass = "Valletor.ValmeTro.DataStore.SourceForgePlugin";

            Scrape.Store(provider, "downloads", new Dictionary<string, string> { { "url", "http://dl.invalid/files/abc-1.zip" }, { "projectname", "abc" } });
            Scrape.Store(provider, "Projects", new Dictionary<string, string> { { "projectname", "abc" }, { "info", "<ul><li>License: GPL, MIT</li></ul>" } });

            Assert.EndsWith("/a/ab/abc/abc-1.zip", (string)Scrape.Query(provider, "select mirrorurl from downloads").Rows[0][0]);
            DataTable props = Scrape.Query(provider, "select propertyname, propertyvalue from project_property order by propertyvalue");
            Assert.Equal(2, props.Rows.Count);
            Assert.Equal("MIT", props.Rows[1]["propertyvalue"]);
        }

        [Fact]
        public void TestPluginReplacesARepeatedProject()
        {
            Task task = new Task("repeat");
            DatabaseProvider provider = Scrape.TaskWithDatabase(task, "Projects:name,info", "downloads:name,url", "download-info:name,size");
            provider.Entites[0].Properties["name"].IsPrimaryKey = true;
            provider.Entites.ForEach(e => Scrape.CreateTable(provider, e));
            provider.PluginClass = "Valletor.ValmeTro.DataStore.TestProviderPlugin";

            Scrape.Store(provider, "Projects", new Dictionary<string, string> { { "name", "abc" }, { "info", "old" } });
            Scrape.Store(provider, "downloads", new Dictionary<string, string> { { "name", "abc" }, { "url", "u" } });
            Scrape.Store(provider, "Projects", new Dictionary<string, string> { { "name", "abc" }, { "info", "new" } });

            Assert.Equal("new", Scrape.Query(provider, "select info from Projects").Rows[0][0]);
            Assert.Equal(1, Scrape.Query(provider, "select info from Projects").Rows.Count);
            Assert.Equal(0, Scrape.Query(provider, "select * from downloads").Rows.Count);
        }
    }

    [Collection("Core")]
    public class ScrapeViewTests
    {
        [Fact]
        public void PageEditorSavesThePageIntoItsTask()
        {
            Task task = new Task("page editor");
            HtmlDataSource source = new HtmlDataSource();
            task.addChild(source);
            HtmlContentPage page = new HtmlContentPage { Name = "p" };
            source.addChild(page);
            page.addChild(Scrape.Block("b", "t", "//li", "title=a"));

            HtmlPageViewContent view = (HtmlPageViewContent)new HtmlPageContentBinding().CreateContent(page);
            view.Control.Controls.Find("txtSampleUrl", true)[0].Text = "http://127.0.0.1/sample";
            view.Save();

            CacheManager<Task>.Instance.Reload();
            Task saved = CacheManager<Task>.Instance.GetItem(task.ID);
            HtmlPage savedPage = ((HtmlDataSource)saved.Children[1]).Pages[0];
            Assert.Equal("http://127.0.0.1/sample", savedPage.SampleUrl);
            Assert.Equal("//li", ((HtmlXmlBlock)savedPage.Blocks[0]).RootPath);
            CacheManager<Task>.Instance.Remove(saved);
        }

        [Fact]
        public void BlockEditorAddsAFieldThroughItsDialog()
        {
            Tests.Core.Core.LoadAddIn();
            Task task = new Task("block editor");
            Table table = task.DataSet.AddTable("t");
            HtmlDataSource source = new HtmlDataSource();
            task.addChild(source);
            HtmlContentPage page = new HtmlContentPage { Name = "p", Content = "<ul><li><a>x</a></li></ul>" };
            source.addChild(page);
            HtmlXmlBlock block = Scrape.Block("b", "t", "//li");
            page.addChild(block);
            IBlockViewControl editor = block.GetViewControl();
            editor.LoadBlock(block, page);
            Form host = new Form();
            host.Controls.Add(editor.Control);
            host.Show();

            Scrape.Answer(f => f is XmlBlockItemEditForm, f => {
                f.Controls.Find("cbFieldName", true)[0].Text = "title";
                f.Controls.Find("txtXPath", true)[0].Text = "a";
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            FindButton(editor.Control, "添加").PerformClick();
            editor.SaveBlock();
            host.Close();

            Assert.Equal("a", ((HtmlXmlBlockItem)block.Items[0]).Xpath);
            Assert.NotNull(table["title"]);
        }

        static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls) {
                if (c is Button && c.Text == text) return (Button)c;
                Button found = FindButton(c, text);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void ProviderEditorSavesPluginAndEntities()
        {
            Task task = new Task("provider editor");
            DatabaseProvider provider = Scrape.TaskWithDatabase(task, "books:title");

            DatabaseViewContent view = (DatabaseViewContent)new DatabaseContentBinding().CreateContent(provider);
            view.Control.Controls.Find("txtPluginClass", true)[0].Text = "Valletor.ValmeTro.DataStore.TestProviderPlugin";
            view.Control.Controls.Find("txtConnectionString", true)[0].Text = "Data Source=typed.db";
            view.Save();

            CacheManager<Task>.Instance.Reload();
            Task saved = CacheManager<Task>.Instance.GetItem(task.ID);
            DatabaseProvider savedProvider = (DatabaseProvider)saved.Children[1];
            Assert.Equal("Valletor.ValmeTro.DataStore.TestProviderPlugin", savedProvider.PluginClass);
            Assert.Equal("title", savedProvider.GetEntity("books").Properties[0].ColumnName);
            Assert.Contains("books", savedProvider.SaveToDbTables);
            Assert.Equal("Data Source=typed.db", savedProvider.DataSourceItem.ConnectionString);
            CacheManager<Task>.Instance.Remove(saved);
        }
    }

    [Collection("Core")]
    public class ScrapeCommandTests
    {
        [Fact]
        public void PageAndBlockCommandsChangeTheTree()
        {
            ScriptedMessages m = Tests.Core.Core.Messages("list");
            HtmlDataSource source = new HtmlDataSource();
            Scrape.Answer(f => f is SelectPageTypeForm, f => f.DialogResult = DialogResult.OK);
            Scrape.Run(source, "HtmlDataSource", "NewPage");
            HtmlPage page = source.Pages[0];
            Assert.IsType<HtmlContentPage>(page);

            m.Input = "block";
            Scrape.Run(page, "HTMLPAGE", "NewBlock");
            HtmlBlock block = page.Blocks[0];
            Assert.Equal("block", block.Name);
            Assert.Contains(block, page.Children);

            m.Input = "renamed";
            Scrape.Run(block, "HTMLBLOCK", "RenameBlock");
            Scrape.Run(page, "HTMLPAGE", "RenamePage");
            Assert.Equal("renamed", block.Name);
            Assert.Equal("renamed", page.Name);

            Scrape.Run(block, "HTMLBLOCK", "RemoveBlock");
            Assert.Empty(page.Blocks);
            Scrape.Run(page, "HTMLPAGE", "RemovePage");
            Assert.Empty(source.Pages);
        }

        [Fact]
        public void ImportPageReadsAnExportedTemplate()
        {
            HtmlContentPage page = new HtmlContentPage { Name = "exported" };
            page.addChild(Scrape.Block("b", "t", "//li", "title=a"));
            string file = Path.Combine(Scrape.TempDir(), "page.xml");
            Lorveto.RapidDevelopSuit.Utilities.XmlSerializationHelper.SerializeObject(page, file);
            HtmlDataSource source = new HtmlDataSource();

            Scrape.AnswerOpenFile(file);
            Scrape.Run(source, "HtmlDataSource", "ImportPage");

            Assert.Equal("exported", source.Pages[0].Name);
            Assert.Equal("//li", ((HtmlXmlBlock)source.Pages[0].Blocks[0]).RootPath);
        }

        [Fact]
        public void GetDataFetchesTheSamplePage()
        {
            using (PageServer server = new PageServer()) {
                server.Pages["/sample"] = "<p>sample</p>";
                HtmlDataSource source = new HtmlDataSource();
                HtmlPage page = new HtmlPage { SampleUrl = server.Address + "sample", Encoding = "utf-8" };
                source.addChild(page);

                Scrape.Run(page, "HTMLPAGE", "GetData");

                Assert.Equal("<p>sample</p>", page.Content);
            }
        }

        [Fact]
        public void ProviderCommandsRenameAndRemove()
        {
            ScriptedMessages m = Tests.Core.Core.Messages("db");
            Task task = new Task("provider commands");
            DatabaseProvider provider = Scrape.TaskWithDatabase(task, "t:c");

            Scrape.Run(provider, "DatabaseProvider", "RenameProvider");
            Assert.Equal("db", provider.Name);
            Scrape.Run(provider, "DatabaseProvider", "RemoveProvider");
            Assert.DoesNotContain(provider, task.Children);
        }
    }
}
