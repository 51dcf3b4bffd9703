/*
 * Runs site-column collection jobs through a single TaskManager instance, either on demand or
 * daily at Config.RunTime. A 30-second timer only checks whether a scheduled run is due. Each run
 * happens on one background thread that walks the columns. For every keyword it searches the
 * configured sources, fetches URLs not already stored, rewrites the HTML, saves each document,
 * raises OnCollectDocument and publishes. The worker, UI and timer threads share the stop flag,
 * the status field and the logItems list. Log rows are ListViewItems whose status column is
 * updated through the monitor control's BeginInvoke when that control is available.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;
using Lucene.Net.Analysis;
using Valletor.ValmeTro.HtmlDataSource;
using System.Web;
using System.Web.Security;
using IKAnalyzerNet;

namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// Summary description for TaskManager.
    /// </summary>
    public class TaskManager
    {
        private static TaskManager instance;
        /// <summary>
        /// The timer is started only by Waiting(), so ticks begin only after Reset().
        /// </summary>
        private System.Timers.Timer timer;
        public TaskConfig Config;
        /// <summary>
        /// This value is meaningful only while status is Waiting. SetNextRuntime sets it to the
        /// next occurrence of Config.RunTime.
        /// </summary>
        private DateTime NextRunTime;
        private TaskStatus status;

        /// <summary>
        /// 状态
        /// </summary>
        public TaskStatus Status
        {
            get { return status; }
            // The setter raises OnStatusChanged synchronously on the caller's thread. That may be
            // the worker thread, so handlers that touch controls have to marshal to the UI thread.
            set
            {
                status = value;
                if (OnStatusChanged != null)
                    OnStatusChanged(this, status);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        private bool stop;

        /// <summary>
        /// 工作线程
        /// </summary>
        private System.Threading.Thread threadRunTask;

        /// <summary>
        /// 日志行与显示它们的监视窗口
        /// </summary>
        private readonly List<ListViewItem> logItems = new List<ListViewItem>();
        /// <summary>
        /// Log rows reach this control through BeginInvoke. While it is null, rows only accumulate
        /// in logItems.
        /// </summary>
        internal TaskViewControl monitor;

        /// <summary>
        /// Writes the status column, which is sub-item 2 and matches the third column added by
        /// DoInfo and DoColumn. If the monitor has a live handle, the write is queued onto the UI
        /// thread; otherwise the item is edited in place.
        /// </summary>
        private void SetLog(ListViewItem log, string text)
        {
            if (monitor != null && !monitor.IsDisposed && monitor.IsHandleCreated)
                monitor.BeginInvoke(new MethodInvoker(() => log.SubItems[2].Text = text));
            else
                log.SubItems[2].Text = text;
        }

        /// <summary>
        /// 状态管理
        /// </summary>
        public event TaskEventHandler OnStatusChanged;

        /// <summary>
        /// 收集事件
        /// </summary>
        public event CollectEventHandler OnCollectDocument;

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskManager"/> class.
        /// </summary>
        private TaskManager()
        {
            // The interval is 30000 ms, so a scheduled run can start up to about 30 seconds after
            // NextRunTime.
            timer = new System.Timers.Timer(30000);
            timer.Elapsed += timer_Elapsed;
            Application.ApplicationExit += Application_ApplicationExit;
            Config = TaskConfig.Load();
            // The field is set directly, so no OnStatusChanged event fires during construction.
            status = TaskStatus.Stopped;
        }

        void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Stop sets the stop flag first, so a cooperating loop can end. A worker that is still
            // alive afterwards is aborted rather than waited for.
            Stop();
            if (threadRunTask != null && threadRunTask.IsAlive)
                threadRunTask.Abort();
        }

        /// <summary>
        /// 计时器到达
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Example: RunTime 08:00 and a tick at 08:00:20 make a run due. SetNextRuntime then
            // yields tomorrow at 08:00, because today's 08:00 is no longer later than now. The
            // same day therefore cannot fire twice.
            if (status == TaskStatus.Waiting && DateTime.Now >= NextRunTime)
            {
                // The next time is moved forward before Run, so later ticks skip even if Run
                // returns early because a worker is already busy.
                SetNextRuntime();
                Run();
            }
        }

        /// <summary>
        /// 下一次执行的时间
        /// </summary>
        public string NextRunTimeString
        {
            get
            {
                // The string is empty unless Waiting, because NextRunTime is not kept current in
                // the other states.
                return status == TaskStatus.Waiting ? NextRunTime.ToString(GlobalSettings.DATETIME_FORMATTER) : "";
            }
        }

        /// <summary>
        /// 立即执行
        /// </summary>
        public void Run()
        {
            Run(Config.Columns);
        }

        /// <summary>
        /// 立即采集并发布指定的栏目
        /// </summary>
        public void Run(List<SiteColumn> columns)
        {
            // Only one worker runs at a time. A request that arrives while it is alive is dropped,
            // not queued.
            if (threadRunTask != null && threadRunTask.IsAlive)
                return;
            // Clears an earlier Stop so that the new loop does not end at its first check.
            stop = false;
            threadRunTask = new System.Threading.Thread(() => Do(columns));
            // The thread is a background thread, so it does not keep the process alive at exit.
            threadRunTask.IsBackground = true;
            threadRunTask.Start();
        }

        /// <summary>
        /// 定时执行Do
        /// </summary>
        private void Waiting()
        {
            // Schedules first and then starts the timer. Status becomes Waiting last, so the first
            // tick already sees a valid NextRunTime.
            SetNextRuntime();
            timer.Start();
            Status = TaskStatus.Waiting;
        }

        /// <summary>
        /// 工作
        /// </summary>
        public void DoInfo(string ot, string re)
        {
            // Builds a three-column row: timestamp, subject and result.
            ListViewItem li = new ListViewItem(DateTime.Now.ToString(GlobalSettings.DATETIME_FORMATTER));
            li.SubItems.Add(ot);
            li.SubItems.Add(re);
            InsertLog(li);
        }

        /// <summary>
        /// Dos this instance.
        /// </summary>
        private void Do()
        {
            Do(Config.Columns);
        }

        private void Do(List<SiteColumn> columns)
        {
            // The stop flag is checked between columns, so the current column finishes its present
            // step first.
            Status = TaskStatus.Running;
            int keywordcount = 0;
            foreach (SiteColumn column in columns)
            {
                if (stop)
                    break;
                // Both an unknown domain and a missing column name lead to the same "no
                // configuration" log row and a skip.
                CollectorSite site = Publisher.FindSite(column.Domain);
                ColumnConfig config = site == null ? null : site.GetColumnConfigByName(column.Name);
                if (config == null)
                {
                    DoInfo(column.Domain + "/" + column.Name, "没有网站或栏目配置");
                    continue;
                }
                // One column's exception is logged and the loop moves on. keywordcount keeps
                // whatever was counted before the failure because it is passed by ref.
                try
                {
                    DoColumn(site, config, ref keywordcount);
                }
                catch (Exception ex)
                {
                    DoInfo(site.Name + "/" + column.Name, "出错：" + ex.Message);
                }
            }
            DoInfo("完成", "关键词 " + keywordcount + " 个");
            // A stop request ends in Stopped. A run with the timer active, which is scheduled
            // mode, returns to Waiting. A manual run with the timer off ends in Stopped.
            if (stop)
                Status = TaskStatus.Stopped;
            else if (timer.Enabled)
                Status = TaskStatus.Waiting;
            else
                Status = TaskStatus.Stopped;
        }

        /// <summary>
        /// Handles each NormalKeyword in turn: log row, search and collect, process and save every
        /// document, then publish. Custom collectors run once after all keywords.
        /// </summary>
        private void DoColumn(CollectorSite site, ColumnConfig config, ref int keywordcount)
        {
            foreach (string keyword in config.NormalKeyword)
            {
                if (stop)
                    return;
                // The keyword is counted before collecting, so keywords whose collection throws
                // are still included in the total.
                keywordcount++;
                ListViewItem log = new ListViewItem(DateTime.Now.ToString(GlobalSettings.DATETIME_FORMATTER));
                log.SubItems.Add(site.Name + "/" + config.ColumnName + "：" + keyword);
                log.SubItems.Add("采集中");
                InsertLog(log);
                List<NewsDocument> docs = Collect(site, config, keyword);
                foreach (NewsDocument doc in docs)
                {
                    // Every collected document is processed, saved and announced, including those
                    // past the publish limit.
                    DocumentProcess(doc.Url, doc, config);
                    LocalDocument.Instance.Save(doc);
                    if (OnCollectDocument != null)
                        OnCollectDocument(this, new CollectEventArgs(doc, config));
                }
                // The publish count is NewsLimit when positive, otherwise all documents. Example:
                // with 12 documents and NewsLimit 5, the first 5 in Collect's order are attempted;
                // with NewsLimit 0, all 12 are attempted.
                PublishAll(docs.GetEnumerator(), config.NewsLimit > 0 ? config.NewsLimit : docs.Count, site, config, log);
            }
            // Custom collection runs only when the column lists at least one channel ID.
            if (config.CustomCollectorList != null && config.CustomCollectorList.Count > 0)
                CollectCustom(site, config, true);
        }

        private void PublishAll(IEnumerator<NewsDocument> docEnum, int count, CollectorSite site, ColumnConfig config, ListViewItem log)
        {
            // collected counts documents taken from the enumerator, which are the publish
            // attempts. published counts only the successful ones.
            int collected = 0, published = 0;
            while (collected < count && docEnum.MoveNext())
            {
                collected++;
                if (Publish(site, config, docEnum.Current))
                    published++;
            }
            // The row is updated once, after the loop.
            SetLog(log, "采集 " + collected + " 篇，发布 " + published + " 篇");
        }

        private void InsertLog(ListViewItem li)
        {
            // The lock guards the list against concurrent adds from the worker and other callers.
            lock (logItems)
            {
                logItems.Add(li);
            }
            if (monitor != null && !monitor.IsDisposed)
                monitor.BeginInvoke(new MethodInvoker(() => monitor.AddLog(li)));
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            // Only the timer stops here. A running worker continues, and its final status may
            // overwrite Paused.
            timer.Stop();
            Status = TaskStatus.Paused;
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // The flag is read between columns, keywords, search results, custom channels and
            // URLs, so the document in progress still completes.
            stop = true;
            timer.Stop();
            Status = TaskStatus.Stopped;
        }

        /// <summary>
        /// 设置下次运行时间
        /// </summary>
        public void SetNextRuntime()
        {
            // Example: with RunTime 02:30 and now 10:00, today's 02:30 is past, so tomorrow 02:30
            // is chosen. With now at 01:00, today's 02:30 is chosen.
            DateTime next = DateTime.Today.Add(Config.RunTime);
            NextRunTime = next > DateTime.Now ? next : next.AddDays(1);
        }

        /// <summary>
        /// 重置计时器 
        /// </summary>
        public void Reset()
        {
            // Enters scheduled mode: halts the timer, clears a pending stop, then recomputes the
            // next run and restarts.
            timer.Stop();
            stop = false;
            Waiting();
        }


        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static TaskManager Instance
        {
            get
            {
                return instance;
            }
        }

        public void ShowMonitor()
        {
            WorkbenchSingleton.Workbench.ShowPad(WorkbenchSingleton.Workbench.GetPad(typeof(TaskViewPad)));
        }

        static TaskManager()
        {
            // Runs once, before the first Instance access; the constructor loads TaskConfig at
            // that point.
            instance = new TaskManager();
        }

        /// <summary>
        /// Tests half-open ranges for overlap. Example: [3,7) and [6,9) overlap because 3&lt;9 and
        /// 6&lt;7. [3,7) and [7,9) do not, because 7&lt;7 is false.
        /// </summary>
        private bool IsKeywordTokenCross(List<Lucene.Net.Analysis.Token> tokens, Lucene.Net.Analysis.Token t)
        {
            foreach (Lucene.Net.Analysis.Token token in tokens)
            {
                if (t.StartOffset() < token.EndOffset() && token.StartOffset() < t.EndOffset())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 处理链接
        /// </summary>
        public string ProcessKeywordLinks(string html, int keywordCount, List<string> linkKeywords, string defaultlink, string defaultKeyword, bool bold)
        {
            // 每项为“关键词”或“关键词|地址”；没有地址时用 defaultlink
            List<string> entries = new List<string>(linkKeywords ?? new List<string>());
            // The document keyword is appended last, so listed link keywords claim the limited
            // slots first.
            if (!string.IsNullOrEmpty(defaultKeyword))
                entries.Add(defaultKeyword);
            List<Lucene.Net.Analysis.Token> tokens = new List<Lucene.Net.Analysis.Token>();
            Dictionary<int, string> links = new Dictionary<int, string>();
            foreach (string entry in entries)
            {
                // A keywordCount of zero or less means no limit on the number of links.
                if (keywordCount > 0 && tokens.Count >= keywordCount)
                    break;
                // Only the first two '|' parts are used. Without a second part, defaultlink
                // applies.
                string[] parts = entry.Split('|');
                string keyword = parts[0].Trim();
                string link = parts.Length > 1 ? parts[1].Trim() : defaultlink;
                // An entry is skipped if its keyword is blank or it ends up with no address at
                // all.
                if (keyword == "" || string.IsNullOrEmpty(link))
                    continue;
                // The keyword is escaped so it matches literally. The match is case-sensitive.
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html, System.Text.RegularExpressions.Regex.Escape(keyword)))
                {
                    Lucene.Net.Analysis.Token t = new Lucene.Net.Analysis.Token(keyword, m.Index, m.Index + keyword.Length);
                    // Both LastIndexOf calls search backward from the match. Example: in <img
                    // alt="X">, the '<' is at 0 and no '>' precedes X, so 0 > -1 marks the match
                    // as inside a tag.
                    bool inTag = html.LastIndexOf('<', m.Index) > html.LastIndexOf('>', m.Index);
                    bool inLink = html.LastIndexOf("<a", m.Index, StringComparison.OrdinalIgnoreCase) > html.LastIndexOf("</a>", m.Index, StringComparison.OrdinalIgnoreCase);
                    // Only the first usable occurrence of each keyword is linked, and only if it
                    // does not overlap one already chosen.
                    if (!inTag && !inLink && !IsKeywordTokenCross(tokens, t))
                    {
                        tokens.Add(t);
                        // The start offset works as a key because the chosen tokens never overlap.
                        links[t.StartOffset()] = link;
                        break;
                    }
                }
            }
            // Sorting by start offset lets the rebuild copy the html left to right in one pass.
            tokens.Sort((a, b) => a.StartOffset().CompareTo(b.StartOffset()));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int last = 0;
            foreach (Lucene.Net.Analysis.Token t in tokens)
            {
                string text = html.Substring(t.StartOffset(), t.EndOffset() - t.StartOffset());
                // Copies the text between the previous token and this one, then the wrapped
                // original text.
                sb.Append(html, last, t.StartOffset() - last);
                sb.Append("<a href=\"" + links[t.StartOffset()] + "\">" + (bold ? "<b>" + text + "</b>" : text) + "</a>");
                last = t.EndOffset();
            }
            // With no tokens this returns the html unchanged.
            sb.Append(html.Substring(last));
            return sb.ToString();
        }

        /// <summary>
        /// 处理HTML，以便正确呈现
        /// </summary>
        public void DocumentProcess(string url, NewsDocument doc, ColumnConfig config)
        {
            // The order matters. Existing anchors are cleared before new keyword links are added,
            // so the new links survive. The title template wraps the already rewritten title.
            string content = doc.Content ?? "";
            if (config.ClearLinks)
                content = HtmlTagProcessor.ClearHtml(content, new List<string> { "a" });
            if (config.NeedRewriteContent)
                content = FakeEngine.Instance.Fake(content, null);
            if (config.NeedRewriteTitle)
                doc.Title = FakeEngine.Instance.Fake(doc.Title, null);
            // Every {title} placeholder in the template receives the current title.
            if (config.TitleProcess && !string.IsNullOrEmpty(config.TitleTemplate))
                doc.Title = config.TitleTemplate.Replace("{title}", doc.Title);
            // Converts the content to Traditional Chinese characters through VB StrConv.
            if (config.Gb2big5)
                content = Microsoft.VisualBasic.Strings.StrConv(content, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 2052);
            if (config.AddLink)
                content = ProcessKeywordLinks(content, config.LinkLimit, config.LinkKeywords, config.DefaultLink, doc.Keyword, config.AddBold);
            content = RecommendManager.Instance.ProcessHtml(content, null);
            // The source paragraph goes either right after Header or right before Footer,
            // depending on RefererInHeader. A null header or footer counts as empty.
            string source = config.RefererSource ? "<p>来源：<a href=\"" + url + "\">" + url + "</a></p>" : "";
            doc.Content = (config.Header ?? "") + (config.RefererInHeader ? source : "") + content + (config.RefererInHeader ? "" : source) + (config.Footer ?? "");
        }

        private Dictionary<string, DocumentTemplate> SearchDocument(CollectorSite cs, ColumnConfig config, string keyword)
        {
            Dictionary<string, DocumentTemplate> found = new Dictionary<string, DocumentTemplate>();
            // Templates whose ID is in DisableList are never matched for search results.
            List<DocumentTemplate> templates = CacheManager<DocumentTemplate>.Instance.GetAll()
                .FindAll(t => !DocumentTemplateConfig.Instance.DisableList.Contains(t.ID));
            // A null source list means news search only. Unrecognised source names also fall
            // through to the news source.
            foreach (string source in config.SearchEngineList ?? new List<string> { ColumnConfig.SOURCE_NEWS })
            {
                List<UrlItem> entries;
                switch (source)
                {
                    case ColumnConfig.SOURCE_BBS: entries = new SosoBBSSource().GetEntryList(keyword, config.NewsLimit); break;
                    case ColumnConfig.SOURCE_BLOG: entries = new BaiduBlogSource().GetEntryList(keyword, config.NewsLimit); break;
                    case ColumnConfig.SOURCE_ZHIDAO: entries = new BaiduZhidaoSource().GetEntryList(keyword, config.NewsLimit); break;
                    default: entries = new GoogleNewsSource().GetEntryList(keyword, config.NewsLimit); break;
                }
                foreach (UrlItem entry in entries)
                {
                    // The first source to return a URL keeps it. Its value is the first enabled
                    // matching template, or null if none matches.
                    if (!found.ContainsKey(entry.Url))
                        found[entry.Url] = templates.Find(t => t.Match(entry.Url));
                }
            }
            return found;
        }

        /// <summary>
        /// 重新排列
        /// </summary>
        private List<NewsDocument> RearrangeDocs(List<NewsDocument> rearrangedocs, CollectorSite cs, ColumnConfig config)
        {
            // 重要（标题含关键词）的在前，其次按发布时间从新到旧
            List<NewsDocument> docs = new List<NewsDocument>(rearrangedocs);
            // Documents are ordered by ImportantKey descending, then by publishTime strings
            // compared ordinally in descending order. Newest-first holds only if those strings use
            // a fixed-width, year-first format. The sort works on a copy, so the input order is
            // kept.
            docs.Sort((a, b) => a.ImportantKey != b.ImportantKey ? b.ImportantKey.CompareTo(a.ImportantKey) : string.Compare(b.publishTime, a.publishTime, StringComparison.Ordinal));
            return docs;
        }

        /// <summary>
        /// 处理自定义采集的文章
        /// </summary>
        public void CollectCustomDocument(string url, CollectorSite cs, ColumnConfig config, CustomCollector cci, DocumentTemplate cp, bool publish, ListViewItem liLog, ref int successed, ref int published, int urlcount)
        {
            // URLs already stored locally are skipped silently; they change neither the counters
            // nor the log.
            if (LocalDocument.Instance.Load(url) != null)
                return;
            // The channel name is passed where search collection passes the keyword.
            NewsDocument doc = Collector.CollectDocument(new UrlItem(url, url), cs, config, cci.ChannelName);
            if (doc == null)
                return;
            // cp may be null when no template matched the channel URL.
            doc.Content = DocumentFilterManager.Filter(doc.Content, cp);
            DocumentProcess(url, doc, config);
            LocalDocument.Instance.Save(doc);
            successed++;
            if (OnCollectDocument != null)
                OnCollectDocument(this, new CollectEventArgs(doc, config));
            if (publish && Publish(cs, config, doc))
                published++;
            // The row shows documents saved so far against the total URL count for this channel.
            SetLog(liLog, "自定义采集 " + successed + "/" + urlcount + " 篇，发布 " + published + " 篇");
        }

        /// <summary>
        /// 采集自定义网站
        /// </summary>
        public void CollectCustom(CollectorSite cs, ColumnConfig config, bool publish)
        {
            foreach (CustomCollector cci in cs.Config.CustomCollectors)
            {
                // The column's channel ID list selects which of the site's custom collectors run.
                // Once stop is set, the remaining collectors are skipped.
                if (stop || config.CustomCollectorList == null || !config.CustomCollectorList.Contains(cci.ChannelID))
                    continue;
                ListViewItem log = new ListViewItem(DateTime.Now.ToString(GlobalSettings.DATETIME_FORMATTER));
                log.SubItems.Add(cs.Name + "/" + cci.ChannelName);
                log.SubItems.Add("自定义采集中");
                InsertLog(log);
                // Takes the first cached template whose pattern matches the channel page URL, or
                // null if none does. It is used to filter both the link list and document content.
                DocumentTemplate template = CacheManager<DocumentTemplate>.Instance.GetAll().Find(t => t.Match(cci.Url));
                List<string> urls = ExtractUrl(cci.Url, template);
                int successed = 0, published = 0;
                foreach (string url in urls)
                {
                    if (stop)
                        break;
                    CollectCustomDocument(url, cs, config, cci, template, publish, log, ref successed, ref published, urls.Count);
                }
            }
        }

        private List<string> ExtractUrl(string url, DocumentTemplate dt)
        {
            string html = Webutil.FindWebpage(url).Text;
            List<string> urls = new List<string>();
            // A page that yields empty text produces no URLs.
            if (html == "")
                return urls;
            foreach (UrlItem item in HttpService.Extract(new Uri(url), html, null))
            {
                // The page itself is excluded. With no template, every other extracted link is
                // kept.
                if (item.Url != url && (dt == null || dt.Match(item.Url)))
                    urls.Add(item.Url);
            }
            return urls;
        }

        /// <summary>
        /// 搜索引擎采集
        /// </summary>
        public List<NewsDocument> Collect(CollectorSite cs, ColumnConfig config, string keyword)
        {
            List<NewsDocument> docs = new List<NewsDocument>();
            foreach (KeyValuePair<string, DocumentTemplate> found in SearchDocument(cs, config, keyword))
            {
                if (stop)
                    break;
                // Documents already saved locally are not fetched again, so repeated runs only add
                // new URLs.
                if (LocalDocument.Instance.Load(found.Key) != null)
                    continue;
                NewsDocument doc = Collector.CollectDocument(new UrlItem(found.Key, found.Key), cs, config, keyword);
                if (doc == null)
                    continue;
                doc.Content = DocumentFilterManager.Filter(doc.Content, found.Value);
                docs.Add(doc);
            }
            // Collect's ordering decides which documents fall within the publish limit in
            // DoColumn.
            return RearrangeDocs(docs, cs, config);
        }

        /// <summary>
        /// Htmls the2 ubb.
        /// </summary>
        /// <param name="str">The STR.</param>
        public string Html2Ubb(string str)
        {
            if (string.IsNullOrEmpty(str))
                return str;
            System.Text.RegularExpressions.RegexOptions o = System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline;
            // Anchors and images are converted before the generic tag strip that follows removes
            // every other tag. Example: <a href="u">x</a><br> becomes [url=u]x[/url] followed by
            // CRLF.
            str = System.Text.RegularExpressions.Regex.Replace(str, "<a[^>]*href=[\"']?([^\"' >]+)[^>]*>(.*?)</a>", "[url=$1]$2[/url]", o);
            str = System.Text.RegularExpressions.Regex.Replace(str, "<img[^>]*src=[\"']?([^\"' >]+)[^>]*>", "[img]$1[/img]", o);
            str = System.Text.RegularExpressions.Regex.Replace(str, "<(/?)(b|i|u)>", "[$1$2]", o);
            str = System.Text.RegularExpressions.Regex.Replace(str, "<br\\s*/?>|</p>", "\r\n", o);
            str = System.Text.RegularExpressions.Regex.Replace(str, "<[^>]*>", "", o);
            // Entities are decoded last, so a decoded '<' is not stripped as a tag.
            return HttpUtility.HtmlDecode(str);
        }

        /// <summary>
        /// Publishes the specified site.
        /// </summary>
        /// <param name="site">The site.</param>
        public bool Publish(CollectorSite site, ColumnConfig config, NewsDocument doc)
        {
            // Any PublishStatus other than Successed counts as a failure.
            return Utility.PublishDocument(config, site, doc) == PublishStatus.Successed;
        }
    }
}
