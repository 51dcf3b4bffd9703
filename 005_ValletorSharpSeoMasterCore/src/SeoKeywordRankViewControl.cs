/*
 * Shows keyword-rank results for one keyword and site across the search engines chosen for it, in
 * a local HTML page inside a WebBrowser. When the page finishes loading or the keyword changes,
 * InitStat writes a placeholder block for each chosen engine. RunThreads then starts one worker
 * thread per engine, and each worker renders its results into an HTML string in the
 * keywordContents dictionary. A one-second UI timer copies the filled strings into the page's
 * tag_block_ elements and stops once every chosen engine has a result. RefreshStat restarts this
 * cycle: stop the timer, abort the workers, reset the dictionary and page, then start new workers
 * and the timer again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HtmlAgilityPack;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using System.Data;
using System.Threading;
using System.Net;
using System.ComponentModel;

namespace Valletor.SharpSeoMaster.Core
{
    public class SeoKeywordRankViewControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser browser;
        public SeoViewContent ViewContent;
        public SeoKeywordRankContent content;
        private System.Windows.Forms.Timer refreshTimer;
        /// <summary>
        /// Maps an engine id to its rendered result HTML; an empty string means the result is still
        /// pending. Workers write to it and the timer reads it, both under a lock on the
        /// dictionary.
        /// </summary>
        Dictionary<string, string> keywordContents = new Dictionary<string, string>();
        Dictionary<string, string> initContents = new Dictionary<string, string>();
        /// <summary>
        /// Holds the workers of the latest run; it stays null until the first run, and CutThreads
        /// checks for that.
        /// </summary>
        List<Thread> threads = null;
        public SeoKeywordRankViewControl(SeoViewContent viewContent)
        {

            this.ViewContent = viewContent;
            content = viewContent.getContent() as SeoKeywordRankContent;
            InitializeComponent();

            // ToolStrip docks to the top by default. The browser fills the client area and was
            // added first, so it takes the space the tool strip leaves.
            ToolStrip toolStrip = ToolbarService.CreateToolStrip(this, ("/SharpDevelop/ViewContent/SeoKeywordRank/Toolbar"));
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;

            this.Controls.Add(toolStrip);


            toolStrip.Items.Add(new ToolStripSeparator());
            toolStrip.Items.Add(new ToolStripLabel("关键词："));


            ToolStripComboBox cbKeywords = new ToolStripComboBox("cbRencentKeywords");
            cbKeywords.Width = 600;
            cbKeywords.DropDownStyle = ComboBoxStyle.DropDownList;
            toolStrip.Items.Add(cbKeywords);
            foreach (RecentKeywordRankItem item in RecentManager.RecentKeywordRank.SortedItems())
            {
                cbKeywords.Items.Add(item);
            }
            // Text is set before the handler is attached, so selecting the current keyword here
            // does not start a refresh while the control is still being built.
            cbKeywords.Text = content.Keyword.ToString();
            cbKeywords.SelectedIndexChanged += new EventHandler(cbRencentKeywords_SelectedIndexChanged);



            // Fills keywordContents before the page loads, so the timer finds the selected engines' keys.
            InitResult();
            // The page is loaded from a seomaster folder next to the assembly. Its element ids
            // (tag_website, tag_keyword, tag_block_ plus an engine id) are looked up by InitStat
            // and by the timer.
            string url = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(SeoKeywordRankViewControl).Assembly.Location), "seomaster", "keyword.html");
            browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(browser_DocumentCompleted);
            browser.Navigate(url);
            // Stops the timer and the workers when this view is closed.
            WorkbenchSingleton.Workbench.ViewClosed += new ViewContentEventHandler(Workbench_ViewClosed);
        }
        void cbRencentKeywords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replaces the keyword and starts a full new query for it.
            content.Keyword = (sender as ToolStripComboBox).SelectedItem as RecentKeywordRankItem;
            browser.Focus();
            RefreshStat();
        }

        void Workbench_ViewClosed(object sender, ViewContentEventArgs e)
        {
            // The event fires for every view that closes, so only this control's own view is
            // handled.
            if (e.Content.Equals(ViewContent))
            {
                refreshTimer.Stop();
                CutThreads();
            }
        }

        /// <summary>
        /// Replaces the dictionary with a new one that has the ids of the selected engines empty.
        /// The ids must match the ids passed to ProcessTemplate and the page's tag_block_ element ids.
        /// </summary>
        public void InitResult()
        {
            keywordContents = new Dictionary<string, string>();
            if (content.Keyword.QueryEngines.Contains("百度"))
                keywordContents.Add("baidu", "");
            if (content.Keyword.QueryEngines.Contains("搜狗"))
                keywordContents.Add("sogou", "");
            if (content.Keyword.QueryEngines.Contains("Google"))
                keywordContents.Add("google", "");
            if (content.Keyword.QueryEngines.Contains("雅虎"))
                keywordContents.Add("yahoo", "");
            if (content.Keyword.QueryEngines.Contains("搜搜"))
                keywordContents.Add("soso", "");
            if (content.Keyword.QueryEngines.Contains("有道"))
                keywordContents.Add("youdao", "");
        }


        /// <summary>
        /// The full URL is used as the link target, but the shown text is cut: a URL longer than 70
        /// characters shows its first 67 characters plus "...", which is 70 characters in total.
        /// Title and URL are HTML-encoded before they are inserted.
        /// </summary>
        public string GetRowHtml(int rank, string title, string url)
        {
            string href = WebUtility.HtmlEncode(url);
            string rowhtml = "<tr><td style='color:#E46E05;font-weight:bold;font-size: 16px'>" +
                rank + "</td>" +
                "<td><a target='_blank' href='" + href + "'>" + WebUtility.HtmlEncode(title) + "</a></td>" +
                "<td><a target='_blank' href='" + href + "'>" + WebUtility.HtmlEncode(url.Length > 70 ? url.Substring(0, 67) + "..." : url) + "</a></td>" +
                "</tr>";
            return rowhtml;
        }

        /// <summary>
        /// Runs on a worker thread. It fetches up to count results, keeps the ones matching the
        /// site and the top 10, fills the placeholders of the result template, and stores the HTML
        /// under id. The id must be a key that InitResult created, or the timer never shows the
        /// result.
        /// </summary>
        private void ProcessTemplate(AbstractQueryEngine qe, string id, int count)
        {
            // The dictionary is read once at the start, so the result goes into the dictionary
            // that was current when the fetch began, even if InitResult replaces it later.
            Dictionary<string, string> results = keywordContents;
            DataTable data = qe.GetSearchResult(content.Keyword.Keyword, count);
            SortedList<int, DataRow> searchResult = qe.GetFilterResult(data, content.Keyword.Site);
            SortedList<int, DataRow> top10 = qe.GetTop(data, 10);
            string tpl = Valletor.SharpSeoMaster.Core.Properties.Resources.SearchKeywordResultTemplate.Clone().ToString();
            tpl = tpl.Replace("#website_icon#", qe.Icon);
            tpl = tpl.Replace("#website_url#", qe.Website);
            tpl = tpl.Replace("#website_name#", qe.Name);
            tpl = tpl.Replace("#count#", count.ToString());
            tpl = tpl.Replace("#match_count#", searchResult.Count.ToString());
            tpl = tpl.Replace("#search_links#", qe.GetSearchLinks(content.Keyword.Keyword, count));
            StringBuilder sb = new StringBuilder();
            int rowCount = 0;

            // SortedList keys are the ranks, so rows come out in rank order and each row shows its
            // rank number.
            foreach (int rank in searchResult.Keys)
            {
                rowCount = rank;
                sb.AppendLine(GetRowHtml(rowCount, searchResult[rowCount]["title"].ToString(), searchResult[rowCount]["url"].ToString()));
            }

            StringBuilder sbTop10 = new StringBuilder();

            foreach (int rank in top10.Keys)
            {
                rowCount = rank;
                sbTop10.AppendLine(GetRowHtml(rowCount, top10[rowCount]["title"].ToString(), top10[rowCount]["url"].ToString()));
            }

            tpl = tpl.Replace("#match_rows#", sb.ToString());
            tpl = tpl.Replace("#top_10#", sbTop10.ToString());
            // The workers and the timer share the dictionary, so writing the finished HTML is the
            // only step that takes the lock.
            lock (results)
            {
                results[id] = tpl;
            }
        }

        /// <summary>
        /// Each engine entry point is a ThreadStart target. It requests 500 results (Soso and
        /// Youdao request 200) and only logs a failure. After a failure the engine's entry stays
        /// empty, so the timer keeps waiting for it.
        /// </summary>
        public void GetBaiduKeyword()
        {

            try
            {
                ProcessTemplate(new BaiduSite(), "baidu", 500);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Thread Error:" + e.Message);
            }
        }
        public void GetGoogleKeyword()
        {
            try
            {
                ProcessTemplate(new GoogleSite(GoogleCookie.GetGoogleCookie()), "google", 500);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Thread Error:" + e.Message);
            }
        }
        public void GetYahooKeyword()
        {
            try
            {
                ProcessTemplate(new YahooSite(), "yahoo", 500);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Thread Error:" + e.Message);
            }
        }
        public void GetSosoKeyword()
        {
            try
            {
                ProcessTemplate(new SosoSite(), "soso", 200);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Thread Error:" + e.Message);
            }
        }
        public void GetYoudaoKeyword()
        {
            try
            {
                ProcessTemplate(new YoudaoSite(), "youdao", 200);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Thread Error:" + e.Message);
            }
        }
        public void GetSogouKeyword()
        {
            try
            {
                ProcessTemplate(new SogouSite(), "sogou", 500);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Thread Error:" + e.Message);
            }
        }
        void RunThreads()
        {
            // The keyword is added to the recent list and saved before the queries start.
            RecentManager.RecentKeywordRank.AddKeyword(content.Keyword);
            RecentManager.RecentKeywordRank.Save();
            // Creates one thread per chosen engine, using the same engine-name checks as
            // InitResult and InitStat.
            threads = new List<Thread>();
            if (content.Keyword.QueryEngines.Contains("百度"))
                threads.Add(new Thread(new ThreadStart(GetBaiduKeyword)));
            if (content.Keyword.QueryEngines.Contains("Google"))
                threads.Add(new Thread(new ThreadStart(GetGoogleKeyword)));
            if (content.Keyword.QueryEngines.Contains("搜狗"))
                threads.Add(new Thread(new ThreadStart(GetSogouKeyword)));
            if (content.Keyword.QueryEngines.Contains("搜搜"))
                threads.Add(new Thread(new ThreadStart(GetSosoKeyword)));
            if (content.Keyword.QueryEngines.Contains("雅虎"))
                threads.Add(new Thread(new ThreadStart(GetYahooKeyword)));
            if (content.Keyword.QueryEngines.Contains("有道"))
                threads.Add(new Thread(new ThreadStart(GetYoudaoKeyword)));

            foreach (Thread thread in threads)
                thread.Start();
        }
        /// <summary>
        /// Aborts the workers of the previous run that are still alive; threads that have finished
        /// are skipped.
        /// </summary>
        void CutThreads()
        {
            if (threads == null)
                return;
            foreach (Thread thread in threads)
                if (thread.IsAlive)
                    thread.Abort();
        }
        public void RefreshStat()
        {
            // The timer is stopped before the reset and started again after the new workers begin.
            // Any results the timer has not yet shown are dropped by the reset.
            refreshTimer.Stop();
            CutThreads();
            InitResult();
            InitStat();
            RunThreads();
            refreshTimer.Start();
        }
        /// <summary>
        /// Fills the placeholder template with the engine's icon, name and website.
        /// </summary>
        string ProcessInitTemplate(IQueryEngineSite site)
        {
            string tpl = Valletor.SharpSeoMaster.Core.Properties.Resources.InitResultTemplate.Clone().ToString();
            tpl = tpl.Replace("#website_icon#", site.Icon);
            tpl = tpl.Replace("#website_name#", site.SearchEngineName);
            tpl = tpl.Replace("#website_url#", site.Website);
            return tpl;
        }

        public void NewKeyword()
        {
            // The keyword changes and the query restarts only when the dialog returns OK.
            SelectRecentKeywordForm rkForm = new SelectRecentKeywordForm();
            if (rkForm.ShowDialog() == DialogResult.OK)
            {
                content.Keyword = rkForm.Keyword;
                RefreshStat();
            }
        }

        public void InitStat()
        {

            // Returns without changes if the page is not loaded yet or has no tag_website element.
            // The load handler calls this method again after the page has loaded.
            if (browser.Document == null)
                return;
            HtmlElement element = browser.Document.All["tag_website"];
            if (element == null)
                return;
            element.InnerHtml = content.Keyword.Site;
            element.SetAttribute("href", content.Keyword.Site);

            browser.Document.All["tag_keyword"].InnerHtml = content.Keyword.Keyword;

            // All six blocks are emptied first, so engines dropped from the new keyword show
            // nothing.
            browser.Document.All["tag_block_baidu"].InnerHtml = "";
            browser.Document.All["tag_block_google"].InnerHtml = "";
            browser.Document.All["tag_block_sogou"].InnerHtml = "";
            browser.Document.All["tag_block_yahoo"].InnerHtml = "";
            browser.Document.All["tag_block_soso"].InnerHtml = "";
            browser.Document.All["tag_block_youdao"].InnerHtml = "";

            if (content.Keyword.QueryEngines.Contains("百度"))
                browser.Document.All["tag_block_baidu"].InnerHtml = ProcessInitTemplate(new BaiduSite());
            if (content.Keyword.QueryEngines.Contains("Google"))
                browser.Document.All["tag_block_google"].InnerHtml = ProcessInitTemplate(new GoogleSite(GoogleCookie.GetGoogleCookie()));
            if (content.Keyword.QueryEngines.Contains("搜狗"))
                browser.Document.All["tag_block_sogou"].InnerHtml = ProcessInitTemplate(new SogouSite());
            if (content.Keyword.QueryEngines.Contains("搜搜"))
                browser.Document.All["tag_block_soso"].InnerHtml = ProcessInitTemplate(new SosoSite());
            if (content.Keyword.QueryEngines.Contains("雅虎"))
                browser.Document.All["tag_block_yahoo"].InnerHtml = ProcessInitTemplate(new YahooSite());
            if (content.Keyword.QueryEngines.Contains("有道"))
                browser.Document.All["tag_block_youdao"].InnerHtml = ProcessInitTemplate(new YoudaoSite());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the first query once the page exists, because InitStat and the timer both write
        /// into its elements.
        /// </summary>
        private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            InitStat();
            RunThreads();
            refreshTimer.Start();
        }
        /// <summary>
        /// The timer is a Windows Forms timer, so its Tick runs on the UI thread, the only thread
        /// that can touch the browser document.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.browser = new System.Windows.Forms.WebBrowser();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // browser
            // 
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(656, 451);
            this.browser.TabIndex = 1;
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // SeoKeywordViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browser);
            this.Name = "SeoKeywordViewControl";
            this.Size = new System.Drawing.Size(656, 451);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Ticks every 1000 ms. Entries that are already filled are rewritten on each tick. The
        /// timer stops once the entries of all selected engines are non-empty.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // If no engine was chosen, the dictionary is empty, this flag stays true, and the
            // timer stops on its first tick.
            bool isAllCompleted = true;
            try
            {

                lock (keywordContents)
                {
                foreach (string key in keywordContents.Keys)
                {

                    if (keywordContents[key] != "")
                    {
                        browser.Document.All["tag_block_" + key].InnerHtml = keywordContents[key];
                    }
                    else
                    {
                        isAllCompleted = false;
                    }
                }
                }
                if (isAllCompleted)
                {
                    refreshTimer.Stop();

                }
            }
            catch (Exception ex)
            {
                // A failure is only logged and skips the completion check, so the timer keeps
                // ticking.
                Console.Out.WriteLine(ex.Message);
            }
        }

    }
}
