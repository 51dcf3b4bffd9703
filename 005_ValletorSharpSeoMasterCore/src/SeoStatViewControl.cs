/*
 * Shows search-engine statistics for the domain in content.Site inside an embedded HTML page. The
 * constructor builds a toolbar with a domain combo box and loads stat.html from beside the
 * assembly; once the page has loaded, one worker thread is started per statistic. The workers
 * write HTML fragments into the shared ResultSite, ResultLink and Ranks dictionaries and into
 * alexarank. Meanwhile refreshTimer, ticking every second on the UI thread, copies each non-empty
 * entry into the page element whose id is built from its key. Changing the domain goes through
 * RefreshStat, which stops the timer and threads, resets results and placeholders, then restarts
 * both; closing this view stops the timer and aborts live threads.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ICSharpCode.Core;
using System.Threading;
using System.Data;
using System.Net;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.SharpSeoMaster.Core
{
    public partial class SeoStatViewControl : UserControl
    {
        /// <summary>
        /// Statistics content taken from the view content; its Site property is the domain every
        /// query uses, and the combo box handlers overwrite it.
        /// </summary>
        private SeoStatContent content;
        /// <summary>
        /// Maps an engine key to an anchor fragment holding the indexed-page count; an empty string
        /// means no result yet, which the tick handler treats as pending.
        /// </summary>
        public Dictionary<string, string> ResultSite;
        /// <summary>
        /// Same keys and same empty-means-pending rule as ResultSite, but holding back-link counts,
        /// shown in elements named "tag_link_" plus the key.
        /// </summary>
        public Dictionary<string, string> ResultLink;
        /// <summary>
        /// Keys are "sogou" and "google1" to "google3"; values are bar-plus-number fragments shown
        /// in elements named "tag_pr_" plus the key.
        /// </summary>
        public Dictionary<string, string> Ranks;
        private SeoViewContent viewContent;
        public SeoViewContent ViewContent
        {
            get { return viewContent; }
            set { viewContent = value; }
        }
        /// <summary>
        /// Workers from the latest RunThreads call; the list is replaced on each run, so CutThreads
        /// only sees the current batch.
        /// </summary>
        public List<Thread> threads=new List<Thread>();
        /// <summary>
        /// Row filled by GetAlexaRank; while it is null the tick handler counts the statistics as
        /// unfinished and keeps the timer running.
        /// </summary>
        public DataRow alexarank = null;
        public SeoStatViewControl(SeoViewContent viewContent)
        {
            this.ViewContent = viewContent;
            this.content = this.viewContent.getContent() as SeoStatContent;
            InitializeComponent();
            // Because the toolbar is added after the fill-docked browser, WinForms docks it first,
            // so it takes the top strip and the browser fills the rest.
            ToolStrip toolBar = ToolbarService.CreateToolStrip(this, "/SharpDevelop/ViewContent/SeoStat/Toolbar");
            toolBar.GripStyle = ToolStripGripStyle.Hidden; //设置拖动条隐藏 
            this.Controls.Add(toolBar);
            toolBar.Items.Add(new ToolStripSeparator());
            toolBar.Items.Add(new ToolStripLabel("域名："));
            ToolStripComboBox txtUrl = new ToolStripComboBox();
            txtUrl.Width = 200;
            toolBar.Items.Add(txtUrl);
            // Recent domains become the drop-down choices in the order SortedItems returns; Text
            // then shows the current domain even if it is not among them.
            foreach(RecentItem item in RecentManager.RecentSite.SortedItems())
            {
                txtUrl.Items.Add(item.Value);
            }
            txtUrl.Text = this.content.Site;
            // Both handlers end in RefreshStat: picking an item refreshes at once, while typed
            // text only takes effect on Enter.
            txtUrl.SelectedIndexChanged += new EventHandler(cbRencentSites_SelectedIndexChanged);
            txtUrl.KeyDown += new KeyEventHandler(cbRencentSites_KeyDown);
            // The dictionaries must exist before the page finishes loading, because
            // DocumentCompleted starts workers that write into them.
            InitResult(); 
            // The page path is the assembly folder plus seomaster\stat.html, e.g. an assembly in
            // C:\App\AddIns gives C:\App\AddIns\seomaster\stat.html; relative image paths such as
            // images/loading.gif resolve against that folder.
            string url = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(SeoStatViewControl).Assembly.Location), "seomaster", "stat.html");
            // Attached before Navigate so the first load is caught; each completed navigation
            // starts a fresh set of workers and restarts the timer.
            browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(browser_DocumentCompleted);
            browser.Navigate(url);
            // Fires for every view that closes; the handler filters for this control's own view.
            WorkbenchSingleton.Workbench.ViewClosed += Workbench_ViewClosed;
        }

        void cbRencentSites_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {                
                // Only Enter commits typed text; focus then moves to the browser before the
                // refresh starts.
                content.Site=(sender as ToolStripComboBox).Text;
                browser.Focus();
                RefreshStat();
            }
        }

        void cbRencentSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            content.Site = (sender as ToolStripComboBox).Text;
            browser.Focus();
            RefreshStat();
        }
        void Workbench_ViewClosed(object sender, ICSharpCode.SharpDevelop.Gui.ViewContentEventArgs e)
        {
            // Closing any other view is ignored.
            if (e.Content.Equals(this.ViewContent))
            {
                // The timer is stopped before the workers are cut, so no further ticks poll for
                // results.
                this.refreshTimer.Stop();
                CutThreads();
            }
        }

        #region 辅助方法

        /// <summary>
        /// 初始化统计结果
        /// </summary>
        public void InitResult()
        {
            // Each value starts as the empty pending marker; keys must match element ids in
            // stat.html, e.g. "baidu" pairs with tag_site_baidu and tag_link_baidu.
            ResultSite = new Dictionary<string, string>();
            ResultSite.Add("baidu", "");
            ResultSite.Add("sogou", "");
            ResultSite.Add("google", "");
            ResultSite.Add("yahoo", "");
            ResultSite.Add("soso", "");
            ResultSite.Add("youdao", "");
            ResultLink = new Dictionary<string, string>();
            ResultLink.Add("baidu", "");
            ResultLink.Add("sogou", "");
            ResultLink.Add("google", "");
            ResultLink.Add("yahoo", "");
            ResultLink.Add("soso", "");
            ResultLink.Add("youdao", "");
            // Ranks has its own key set, with three google entries, one per host queried by
            // GetGoogleRank1 to GetGoogleRank3.
            Ranks = new Dictionary<string, string>();
            Ranks.Add("sogou", "");
            Ranks.Add("google1", "");
            Ranks.Add("google2", "");
            Ranks.Add("google3", "");
        }

        void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The page must be loaded first because RunThreads writes the tag_website element.
            RunThreads();//启动统计线程
            this.refreshTimer.Start();
        }

        private void RunThreads()
        {
            // The domain is recorded in the recent list and saved on every run, refreshes
            // included.
            RecentManager.RecentSite.AddSite(content.Site);
            RecentManager.RecentSite.Save();
            HtmlElement aSite = browser.Document.All["tag_website"];
            aSite.InnerHtml = WebUtility.HtmlEncode(content.Site);
            aSite.SetAttribute("href", "http://" + content.Site);
            // Seventeen workers in all: six index counts, six link counts, four ranks and one
            // Alexa lookup, each writing exactly one result slot.
            threads = new List<Thread>();
            threads.Add(new Thread(GetBaiduSite));
            threads.Add(new Thread(GetSogouSite));
            threads.Add(new Thread(GetGoogleSite));
            threads.Add(new Thread(GetSosoSite));
            threads.Add(new Thread(GetYahooSite));
            threads.Add(new Thread(GetYoudaoSite));
            threads.Add(new Thread(GetBaiduLink));
            threads.Add(new Thread(GetSogouLink));
            threads.Add(new Thread(GetGoogleLink));
            threads.Add(new Thread(GetSosoLink));
            threads.Add(new Thread(GetYahooLink));
            threads.Add(new Thread(GetYoudaoLink));
            threads.Add(new Thread(GetSogouRank));
            threads.Add(new Thread(GetGoogleRank1));
            threads.Add(new Thread(GetGoogleRank2));
            threads.Add(new Thread(GetGoogleRank3));
            threads.Add(new Thread(GetAlexaRank));
            // All workers run concurrently and none is joined; completion is only noticed by the
            // timer polling for non-empty values.
            foreach (Thread item in threads)
            {
                item.Start();
            }
        }
        /// <summary>
        /// 中断执行中的线程
        /// </summary>
        private void CutThreads()
        {
            foreach (Thread item in threads)
            {
                // Finished threads are skipped; only ones still running are aborted.
                if (item.IsAlive)
                {
                    item.Abort();
                }
            }
        }

        #endregion

        /// <summary>
        /// 刷新统计
        /// </summary>
        public void RefreshStat()
        {
            // Order matters: the timer and workers stop before InitResult, InitStat needs the
            // fresh keys to place loading images, and the timer restarts only after the new
            // workers start.
            this.refreshTimer.Stop();
            CutThreads();
            InitResult();
            InitStat();
            RunThreads();
            this.refreshTimer.Start();
        }

        /// <summary>
        /// 初始化显示内容
        /// </summary>
        public void InitStat()
        {
            string key;
            foreach (string item in ResultSite.Keys)
            {
                key = item;
                // Each key gets a loading image in its element; if the element id is absent from
                // the page, All returns null and this line throws.
                browser.Document.All["tag_site_" + key].InnerHtml = "<img alt='" + key + "' border='0' src='images/loading.gif' />";
            }
            foreach (string item in ResultLink.Keys)
            {
                key = item;
                browser.Document.All["tag_link_" + key].InnerHtml = "<img alt='" + key + "' border='0' src='images/loading.gif' />";
            }
            foreach (string item in Ranks.Keys)
            {
                key = item;
                browser.Document.All["tag_pr_" + key].InnerHtml = "<img alt='" + key + "' border='0' src='images/loading.gif' />";
            }
        }

        /// <summary>
        /// Reports success without writing anything.
        /// </summary>
        public bool Save()
        {
            return true;
        }
        #region 统计接口方法，比照增加新的统计方法即可

        /// <summary>
        /// Alexa排名
        /// </summary>
        public void GetAlexaRank()
        {
            // Any worker failure is only logged; its slot stays empty, so the timer keeps polling.
            try
            {
                AlexaSite site = new AlexaSite();
                alexarank = site.GetAlexaRank(content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }            
        }

        /// <summary>
        /// 搜狗排名
        /// </summary>
        public void GetSogouRank()
        {
            try
            {
                SogouSite site = new SogouSite();
                // The encoded rank serves both as bar width and as text, e.g. "45" gives
                // width='45%' followed by 45.
                string pr = WebUtility.HtmlEncode(site.GetRank(content.Site));
                string result = "<span><img src='images/pr.gif' width='" + pr + "%' height='7' /></span>" + pr;
                Ranks["sogou"] = result;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }

        }

        /// <summary>
        /// google工具条排名
        /// </summary>
        public void GetGoogleRank1()
        {
            try
            {
                string pr = WebUtility.HtmlEncode(GoogleSite.Pagerank.GetPR(content.Site, "toolbarqueries.google.com").ToString());
                // Appending "0%" scales a rank of 0 to 10 into a percentage, e.g. 7 becomes
                // width='70%'; the Sogou bar uses its value unscaled.
                string result = "<span><img src='images/pr.gif' width='" + pr + "0%' height='7' /></span>" + pr;
                Ranks["google1"] = result;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }

        }

        /// <summary>
        /// google 209丢条排名
        /// </summary>
        public void GetGoogleRank2()
        {
            try
            {
                // Same as GetGoogleRank1 but with a different host argument; the result goes to
                // "google2".
                string pr = WebUtility.HtmlEncode(GoogleSite.Pagerank.GetPR(content.Site, "209.85.135.101").ToString());
                string result = "<span><img src='images/pr.gif' width='" + pr + "0%' height='7' /></span>" + pr;
                Ranks["google2"] = result;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }

        }

        /// <summary>
        /// google 66丢条排名
        /// </summary>
        public void GetGoogleRank3()
        {
            try
            {
                // Same pattern again with a third host argument; the result goes to "google3".
                string pr = WebUtility.HtmlEncode(GoogleSite.Pagerank.GetPR(content.Site, "66.102.9.84").ToString());
                string result = "<span><img src='images/pr.gif' width='" + pr + "0%' height='7' /></span>" + pr;
                Ranks["google3"] = result;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }

        }

        /// <summary>
        /// 获取百度收录
        /// </summary>
        public void GetBaiduSite()
        {
            try
            {
                // Index-count workers all follow this pattern: query through GetSiteInfo and store
                // the anchor under the engine's key.
                ResultSite["baidu"] = GetSiteInfo(new BaiduSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取搜狗收录
        /// </summary>
        public void GetSogouSite()
        {
            try
            {
                ResultSite["sogou"] = GetSiteInfo(new SogouSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取google收录
        /// </summary>
        public void GetGoogleSite()
        {
            try
            {
                // The Google query objects are built with a cookie from
                // GoogleCookie.GetGoogleCookie, unlike the other engines.
                ResultSite["google"] = GetSiteInfo(new GoogleSite(GoogleCookie.GetGoogleCookie()), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取yahoo收录
        /// </summary>
        public void GetYahooSite()
        {
            try
            {
                ResultSite["yahoo"] = GetSiteInfo(new YahooSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取搜搜收录
        /// </summary>
        public void GetSosoSite()
        {
            try
            {
                ResultSite["soso"] = GetSiteInfo(new SosoSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取有道收录
        /// </summary>
        public void GetYoudaoSite()
        {
            try
            {
                ResultSite["youdao"] = GetSiteInfo(new YoudaoSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        #endregion

        #region 外链统计线程方法
        /// <summary>
        /// 获取百度反链
        /// </summary>
        public void GetBaiduLink()
        {
            try
            {
                // Link workers mirror the index workers but go through GetLinkInfo, filling
                // ResultLink instead.
                ResultLink["baidu"] = GetLinkInfo(new BaiduSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取搜狗反链
        /// </summary>
        public void GetSogouLink()
        {
            try
            {
                ResultLink["sogou"] = GetLinkInfo(new SogouSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取google反链
        /// </summary>
        public void GetGoogleLink()
        {
            try
            {
                // Uses the same cookie-based GoogleSite construction as GetGoogleSite.
                ResultLink["google"] = GetLinkInfo(new GoogleSite(GoogleCookie.GetGoogleCookie()), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取yahoo反链
        /// </summary>
        public void GetYahooLink()
        {
            try
            {
                ResultLink["yahoo"] = GetLinkInfo(new YahooSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取搜搜反链
        /// </summary>
        public void GetSosoLink()
        {
            try
            {
                ResultLink["soso"] = GetLinkInfo(new SosoSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取有道反链
        /// </summary>
        public void GetYoudaoLink()
        {
            try
            {
                ResultLink["youdao"] = GetLinkInfo(new YoudaoSite(), content.Site);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("Thread Error:" + ex.Message);
            }
        }

        #endregion

        #region 引用类方法

        /// <summary>
        /// 获得收录信息
        /// </summary>
        /// <param name="site"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public string GetSiteInfo(IQuerySite site, string domain)
        {
            // Both the query URL and the count are encoded, e.g. a count of "1,230" yields an
            // anchor with text 1,230; even an empty count produces a non-empty anchor, so the slot
            // counts as done.
            string count = site.GetSiteCount(domain);
            string result = "<a target='_blank' href='" + WebUtility.HtmlEncode(site.GetQuerySiteUrl(domain)) + "'>" + WebUtility.HtmlEncode(count) + "</a>";
            return result;
        }

        /// <summary>
        /// 获得反链信息
        /// </summary>
        ///  <param name="site"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public string GetLinkInfo(IQueryLink site, string domain)
        {
            // Mirrors GetSiteInfo using the link-query members of IQueryLink.
            string count = site.GetLinkCount(domain);
            string result = "<a target='_blank' href='" + WebUtility.HtmlEncode(site.GetQueryLinkUrl(domain)) + "'>" + WebUtility.HtmlEncode(count) + "</a>";
            return result;
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stays true only if every slot in all three dictionaries is non-empty and alexarank
            // is set; filled slots are rewritten into the page on every tick until then.
            bool flag = true;
            try
            {
                string key;
                foreach (string item in ResultSite.Keys)
                {
                    key = item;
                    if (ResultSite[key] != "")
                    {
                        browser.Document.All["tag_site_" + key].InnerHtml = ResultSite[key];
                    }
                    else
                    {
                        flag = false;
                    }
                }
                foreach (string item in ResultLink.Keys)
                {
                    key = item;
                    if (ResultLink[key] != "")
                    {
                        browser.Document.All["tag_link_" + key].InnerHtml = ResultLink[key];
                    }
                    else
                    {
                        flag = false;
                    }
                }
                foreach (string item in Ranks.Keys)
                {
                    key = item;
                    if (Ranks[key] != "")
                    {
                        browser.Document.All["tag_pr_" + key].InnerHtml = Ranks[key];
                    }
                    else
                    {
                        flag = false;
                    }
                }
                if (alexarank != null)
                {
                    // The traffic chart image URL is built from the encoded domain and is set on
                    // every tick once the Alexa row exists.
                    browser.Document.All["tag_alexa_pic"].InnerHtml = "<img  src = 'http://traffic.alexa.com/graph?w=700&h=280&r=6m&y=t&u=" + WebUtility.HtmlEncode(content.Site) + "' />";
                    // Each column name of the row's table maps to an element "tag_alexa_" plus
                    // that name; the inner catch skips columns with no matching element instead of
                    // aborting the tick.
                    foreach (DataColumn item in alexarank.Table.Columns)
                    {
                        if (alexarank[item.ColumnName] != null)
                        {
                            try
                            {
                                browser.Document.All["tag_alexa_" + item.ColumnName].InnerHtml = WebUtility.HtmlEncode(alexarank[item.ColumnName].ToString());
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    flag = false;
                }
                // The timer stops only once everything is shown; otherwise the next tick tries
                // again.
                if (flag)
                {
                    this.refreshTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                // A failure such as a missing page element is only logged; the timer keeps
                // running, so the next tick retries.
                Console.Out.WriteLine(ex.Message);
            }

        }

    }
}
