using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using ICSharpCode.Core;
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
        /// <summary>
        /// The single shared instance, created once by the static constructor so every caller of
        /// Instance sees the same scheduler.
        /// </summary>
        private static TaskManager instance;
        private System.Timers.Timer timer;
        /// <summary>
        /// Public field rather than a property, so callers can replace the whole configuration
        /// object and not just change its members.
        /// </summary>
        public TaskConfig Config;
        /// <summary>
        /// The time of the next scheduled run; it is private, so callers read it only through
        /// NextRunTimeString.
        /// </summary>
        private DateTime NextRunTime;
        private TaskStatus status;

        /// <summary>
        /// 状态
        /// </summary>
        public TaskStatus Status
        {
            get { return status; }
            set { }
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
 
        }

        void Application_ApplicationExit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 计时器到达
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// 下一次执行的时间
        /// </summary>
        public string NextRunTimeString
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// 立即执行
        /// </summary>
        public void Run()
        {
        }

        /// <summary>
        /// 定时执行Do
        /// </summary>
        private void Waiting()
        {
        }

        /// <summary>
        /// 工作
        /// </summary>
        public void DoInfo(string ot, string re)
        {
        }

        /// <summary>
        /// Dos this instance.
        /// </summary>
        private void Do()
        {
        }

        /// <summary>
        /// The keyword count is passed by reference so one shared tally can carry across columns of
        /// the same site.
        /// </summary>
        private void DoColumn(CollectorSite site, ColumnConfig config, ref int keywordcount)
        {
        }

        /// <summary>
        /// The enumerator and count are passed separately, so the caller decides how many documents
        /// from the sequence are published; the log row is passed in as well.
        /// </summary>
        private void PublishAll(IEnumerator<NewsDocument> docEnum, int count, CollectorSite site, ColumnConfig config, ListViewItem log)
        {
        }

        /// <summary>
        /// Takes a ListViewItem, so log rows are built as list view rows and the log stays tied to
        /// the Windows Forms UI.
        /// </summary>
        private void InsertLog(ListViewItem li)
        {
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// 设置下次运行时间
        /// </summary>
        public void SetNextRuntime()
        {
        }

        /// <summary>
        /// 重置计时器 
        /// </summary>
        public void Reset()
        {
        }


        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static TaskManager Instance
        {
            // Never null: the static constructor assigns the instance before any static member can
            // be read.
            get
            {
                return instance;
            }
        }

        public void ShowMonitor()
        {
        }

        /// <summary>
        /// The runtime runs a static constructor once, before first use, so the singleton is
        /// created without explicit locking.
        /// </summary>
        static TaskManager()
        {
            // The constructor is private, so this is the only place an instance is made.
            instance = new TaskManager();
        }

        /// <summary>
        /// Takes the tokens already chosen plus one candidate token, so the choice depends on the
        /// tokens collected so far.
        /// </summary>
        private bool IsKeywordTokenCross(List<Lucene.Net.Analysis.Token> tokens, Lucene.Net.Analysis.Token t)
        {
            return true;
        }

        /// <summary>
        /// 处理链接
        /// </summary>
        public string ProcessKeywordLinks(string html, int keywordCount, List<string> linkKeywords, string defaultlink, string defaultKeyword, bool bold)
        {
            return "";
        }

        /// <summary>
        /// 处理HTML，以便正确呈现
        /// </summary>
        public void DocumentProcess(string url, NewsDocument doc, ColumnConfig config)
        {
        }

        /// <summary>
        /// Keyed by string, each entry pairs a key with the DocumentTemplate used to extract it.
        /// </summary>
        private Dictionary<string, DocumentTemplate> SearchDocument(CollectorSite cs, ColumnConfig config, string keyword)
        {
            return null;
        }

        /// <summary>
        /// 重新排列
        /// </summary>
        private List<NewsDocument> RearrangeDocs(List<NewsDocument> rearrangedocs, CollectorSite cs, ColumnConfig config)
        {
            return null;
        }

        /// <summary>
        /// 处理自定义采集的文章
        /// </summary>
        public void CollectCustomDocument(string url, CollectorSite cs, ColumnConfig config, CustomCollectorInfo cci, DocumentTemplate cp, bool publish, ListViewItem liLog, ref int successed, ref int published, int urlcount)
        {
        }

        /// <summary>
        /// 采集自定义网站
        /// </summary>
        public void CollectCustom(CollectorSite cs, ColumnConfig config, bool publish)
        {
        }

        /// <summary>
        /// Returns the URLs found on one page, using the given DocumentTemplate.
        /// </summary>
        private List<string> ExtractUrl(string url, DocumentTemplate dt)
        {
            return null;
        }

        /// <summary>
        /// 搜索引擎采集
        /// </summary>
        public List<NewsDocument> Collect(CollectorSite cs, ColumnConfig config, string keyword)
        {
            return null;
        }

        /// <summary>
        /// Htmls the2 ubb.
        /// </summary>
        /// <param name="str">The STR.</param>
        public string Html2Ubb(string str)
        {
            return "";
        }

        /// <summary>
        /// Publishes the specified site.
        /// </summary>
        /// <param name="site">The site.</param>
        public bool Publish(CollectorSite site, ColumnConfig config, NewsDocument doc)
        {
            return true;
        }
    }
}
