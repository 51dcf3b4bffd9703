/*
 * Runs a crawl of one site that looks for dead links and shows the results in two lists. The
 * constructor seeds the crawl from the list returned by GetSiteLinkUrlList. ProcessNextLevelUrl
 * checks a link, merges the links found on its page into the manager's shared AllLinks table and
 * queues each new or improved one on the thread pool, whose work items recurse the same way and
 * report failures. Do runs a second thread that drains the manager's processLinkQueue in throttled
 * batches until the queue is empty and the pool is idle, then closes the form. Found links pass
 * through AddNode, which resolves relative addresses before ShowLink adds a row, and failed ones
 * pass through AddDeadLink; worker threads reach both through Invoke, and the pause and stop flags
 * are shared by the buttons, the queue thread and the work items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Core;
using System.Threading;
using System.Collections;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using System.Web;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网站死链接检测器。
    /// </summary>
    public class PrDeadLinkCheckForm : DotNetMagicForm
    {
        #region 字段

        /// <summary>
        /// Text in the box that is no number counts as the box's default of 10.
        /// </summary>
        private int ThreadCount
        {
            get
            {
                int count;
                return int.TryParse(txtThreadCount.Text, out count) ? count : 10;
            }
        }
        /// <summary>
        /// Depth limit, read from the depth box each time it is used, with 3 when the text is not a
        /// number. ProcessNextLevelUrl reads it on every call, so editing the box during a run
        /// changes how deep later pages are crawled.
        /// </summary>
        private int LinkLevel
        { get { int level; return int.TryParse(txtDeep.Text, out level) ? level : 3; } }

        /// <summary>
        /// The queue-draining thread created by Do; FormClosing waits for it to end.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Shared by the constructor, the queue thread and its own work items, which queue more
        /// items from inside ProcessNextLevelUrl. It is started by btnStart_Click, paused and
        /// resumed by btnPause_Click, and stopped in FormClosing.
        /// </summary>
        private ValmetroThreadPool pool = new ValmetroThreadPool(15);
        /// <summary>
        /// Toggled by btnPause_Click and polled by the queue thread every 100 ms.
        /// </summary>
        private bool pause = false;
        /// <summary>
        /// Set once, when the form closes, and never cleared; it stops ProcessNextLevelUrl from
        /// queuing work and ends the queue thread.
        /// </summary>
        private bool stop = false;
        private GoogleSite googlesite;
        /// <summary>
        /// Owns the AllLinks table, keyed by address and locked by ProcessNextLevelUrl, and the
        /// processLinkQueue that Do drains under its own lock.
        /// </summary>
        private LinkCheckManager linkCheckManager;
        /// <summary>
        /// Holds zero until btnStart_Click copies the depth box into it. Unlike LinkLevel it does
        /// not follow later edits, and Do's loop runs only while it is above 1, so with a depth of
        /// 1 the queue thread ends at once.
        /// </summary>
        private int linkLevel;

        #endregion

        #region 窗体事件

        #region 构造函数
        public PrDeadLinkCheckForm(SiteInfo site)
        {
            InitializeComponent();

            // Google gives the pages' PR; the manager crawls the site from its home.
            googlesite = new GoogleSite(GoogleCookie.GetGoogleCookie());
            // The manager's SpiderUrl becomes both the address shown in the URL box and the prefix
            // for root-relative links in AddNode.
            linkCheckManager = new LinkCheckManager(googlesite, site.Host);
            txtUrl.Text = linkCheckManager.SpiderUrl;
            // Every entry after the first gets a trailing slash, so ["x", "y"] becomes ["x",
            // "y/"].
            string[] urlPart = linkCheckManager.GetSiteLinkUrlList();
            for (int i = 0; i < urlPart.Length; i++)
            {
                if (i > 0)
                {
                    urlPart[i] = urlPart[i] + "/";
                }
            }
            // The list is walked last entry first, so the first entry, the only one without an
            // added slash, is registered and shown last.
            for (int i = urlPart.Length - 1; i > -1; i--)
            {
                // The address is lowercased before it becomes the AllLinks key, so seeds that
                // differ only in case share one entry.
                LinkCheck link = LinkCheck.CreateLink(null, null, urlPart[i].ToLower());
                // Registered like every found link, so its row's details can be looked up.
                linkCheckManager.AllLinks[link.LinkUrl] = link;
                AddNode(link);
                // This runs on the constructing thread: the seed is checked, and its page's links
                // are merged, shown and queued on the pool before the constructor returns.
                ProcessNextLevelUrl(link);
            }
            if (linkLevel > 1 && linkCheckManager.AllLinks.Count > 1)
            {
                Do();
            }
        }
        #endregion

        #region btnOK_Click
        private void btnOK_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region btnCanel_Click
        private void btnCanel_Click(object sender, EventArgs e)
        {
            // Also reached through Esc, because InitializeComponent makes btnCanel the form's
            // CancelButton; closing runs the FormClosing handler that stops the crawl.
            Close();
        }
        #endregion

        #endregion

        #region 方法

        #region 处理链接对象

        #region AddNode
        /// <summary>
        /// Must run on the window's thread, which InvokeAddNode arranges. Blank addresses,
        /// fragments and script links get no row.
        /// </summary>
        private void AddNode(LinkCheck lc)
        {

            if (lc.LinkUrl == null || lc.LinkUrl.Trim() == string.Empty)
            {
                return;
            }
            bool useful = true;
            // An address containing "://" is kept as it is. The rewrites below change LinkUrl on
            // the shared object after ProcessNextLevelUrl has already used the unresolved address
            // as its AllLinks key.
            if (lc.LinkUrl.IndexOf("://") == -1)
            {
                //如果是以"#"开始的，那么返回
                if (lc.LinkUrl.StartsWith("#"))
                {
                    useful = false;
                }
                else if (lc.LinkUrl.ToLower().StartsWith("javascript:"))
                {
                    useful = false;
                }
                else
                {
                    //如果是以"/"开始的，那么加上网站地址
                    if (lc.LinkUrl.StartsWith("/"))
                    {
                        // For example, "/a/b.html" becomes SpiderUrl + "/a/b.html".
                        lc.LinkUrl = linkCheckManager.SpiderUrl + lc.LinkUrl;
                    }
                    else //如果以某个目录开始的，那么以当前链接所在页面的目录开头
                    {
                        lc.LinkUrl = lc.InLinkUrl.Substring(0, lc.InLinkUrl.LastIndexOf("/") + 1) + lc.LinkUrl;
                    }
                }
            }
            //如果有效，则加入
            if (useful)
            {
                lock (lvLinks)
                {
                    ShowLink(lc);
                }
            }
        }
        #endregion

        #region AddDeadLink
        /// <summary>
        /// Called through InvokeAddDeadNode for links whose State is not Success. The row's Name is
        /// the address, and the duplicate check below looks it up by that Name.
        /// </summary>
        private void AddDeadLink(LinkCheck lc)
        {
            // The row has three cells: the address, the failure text and the page it was found on.
            // The remaining dead-link columns stay empty.
            // A link crawled twice (by the queue and by the pool) is listed once.
            if (lvDeadLinks.Items.ContainsKey(lc.LinkUrl))
            {
                return;
            }
            lvDeadLinks.Items.Add(new ListViewItem(new string[3] { lc.LinkUrl, "连接失败", lc.InLinkUrl }) { Name = lc.LinkUrl });
        }
        #endregion

        #region ProcessNextLevelUrl
        /// <summary>
        /// Recursion ends at links that are already known and not improved, that fail, or that lie
        /// below the depth limit, because only a successful check yields links to merge.
        /// </summary>
        private void ProcessNextLevelUrl(LinkCheck link)
        {
            // Pages down to the depth set in the depth box are crawled; the links found on the
            // deepest of them are checked but not crawled.
            if (link.LinkState == LinkState.WaitProcess && link.Level <= LinkLevel)
            {
                link.LinkState = LinkState.Processing;
                linkCheckManager.ProcessLinkCheck(link);
            }
            List<LinkCheck> nlcList = new List<LinkCheck>();
            #region 如果是成功状态，那么抓取
            if (link.LinkState == LinkState.Success)
            {
                if (link.OutLinks != null)
                {
                    #region 抓取页面中的链接
                    for (int i = 0; i < link.OutLinks.Count; i++)
                    {
                        nlcList.Add((LinkCheck)link.OutLinks[i]);
                    }
                    #endregion
                }
            }
            #endregion

            #region 添加链接到链接列表
            List<LinkCheck> linkProcessList = new List<LinkCheck>();
            foreach (LinkCheck nlc in nlcList)
            {
                // The lock makes the check and the insert one step across the pool's workers.
                // InvokeAddNode, called inside it, waits for the window's thread while the lock is
                // still held.
                lock (linkCheckManager.AllLinks)
                {
                    if (!linkCheckManager.AllLinks.ContainsKey(nlc.LinkUrl))
                    {
                        linkCheckManager.AllLinks.Add(nlc.LinkUrl, nlc);
                        linkProcessList.Add(nlc);
                        InvokeAddNode(nlc);
                    }
                    else
                    {
                        LinkCheck nlc1 = (LinkCheck)linkCheckManager.AllLinks[nlc.LinkUrl];
                        // A link reached by a shorter path replaces the stored one. For example, a
                        // link stored at Level 3 and found again at Level 2 is stored as a clone,
                        // and the found object itself, at Level 2, is processed again.
                        if (nlc.Level < nlc1.Level)
                        {
                            linkCheckManager.AllLinks[nlc.LinkUrl] = nlc.Clone();
                            linkProcessList.Add(nlc);
                        }
                        else if (nlc.LinkState == LinkState.ReadError && nlc1.LinkState != LinkState.ReadError
                            || nlc.LinkState == LinkState.WaitProcess && nlc1.LinkState != LinkState.WaitProcess)
                        {
                            // Reached when the new copy has a read error the stored one lacks, or
                            // is still waiting while the stored one is not; && binds tighter than
                            // ||, so these are two separate cases.
                            linkCheckManager.AllLinks[nlc.LinkUrl] = nlc.Clone();
                            linkProcessList.Add(nlc);
                        }
                    }
                }
            }
            #endregion

            #region 处理下一级链接
            // Once the form is closing, found links are still recorded, but no more work is
            // queued.
            if (stop)
            {
                return;
            }
            lock (linkProcessList)
            {
                foreach (LinkCheck nlc in linkProcessList)
                {
                    // Each work item crawls its link the same way and, if it did not succeed,
                    // lists it as dead.
                    pool.QueueWorkItem(delegate()
                    {
                        ProcessNextLevelUrl(nlc);
                        InvokeAddDeadNode(nlc);
                    });
                }
                linkProcessList.Clear();
            }
            #endregion
        }
        #endregion

        #endregion

        #region 委托

        #region InvokeAddNode
        /// <summary>
        /// Calls AddNode directly on the window's thread and through Invoke from workers; Invoke
        /// blocks the worker until the row is added.
        /// </summary>
        private void InvokeAddNode(LinkCheck link)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<LinkCheck>(AddNode), new object[] { link });
            }
            else
            {
                AddNode(link);
            }
        }
        #endregion

        #region InvokeAddDeadNode
        /// <summary>
        /// Invoke is used whatever the calling thread, and it blocks the caller until AddDeadLink
        /// has run on the window's thread.
        /// </summary>
        private void InvokeAddDeadNode(LinkCheck link)
        {
            if (link.State != LinkState.Success)
            {
                this.Invoke(new Action<LinkCheck>(AddDeadLink), new object[] { link });
            }
        }
        #endregion

        #region ShowLink
        /// <summary>
        /// Fills six cells: address, status text, content type, size, target window and an empty
        /// remark, so lvLinks' seventh column, PR, gets no cell. A Length of -1 leaves type and
        /// size blank. A valid link whose state is not Success is shown only when its anchor has a
        /// title, and an invalid link gets no row.
        /// </summary>
        private void ShowLink(LinkCheck link)
        {
            //如果有效，那么是获取状态
            if (link.IsValid && link.State == LinkState.Success)
            {
                if (link.Length == -1)
                {
                    lvLinks.Items.Add(new ListViewItem(new string[6] { link.LinkUrl, "连接成功", string.Empty, string.Empty, link.Anchor.TargetWindow, string.Empty }));
                }
                else
                {
                    lvLinks.Items.Add(new ListViewItem(new string[6] { link.LinkUrl, "连接成功", link.ContentType, link.Length.ToString(), link.Anchor.TargetWindow, string.Empty }));
                }
            }
            else if (link.IsValid && link.Anchor != null && link.Anchor.Title != null)
            {
                if (link.Length == -1)
                {
                    lvLinks.Items.Add(new ListViewItem(new string[6] { link.LinkUrl, "连接失败", string.Empty, string.Empty, link.Anchor.TargetWindow, string.Empty }));
                }
                else
                {
                    lvLinks.Items.Add(new ListViewItem(new string[6] { link.LinkUrl, "连接失败", link.ContentType, link.Length.ToString(), link.Anchor.TargetWindow, string.Empty }));
                }
            }
        }
        #endregion

        #endregion
        #endregion

        #region 队列处理
        #region Do
        /// <summary>
        /// Each link taken from processLinkQueue is crawled with ProcessNextLevelUrl and, if it did
        /// not succeed, listed as dead.
        /// </summary>
        private void Do()
        {
            int threadCount = ThreadCount;
            thread = new Thread(delegate()
            {
                int index = 0;
                LinkCheck link;
                while (linkLevel > 1)
                {
                    #region 每处理一批休息1秒
                    // This throttles the run. After ThreadCount links have been taken, the loop
                    // sleeps one second and starts counting again. The box is read on the window's
                    // thread when the run starts.
                    if (index == threadCount)
                    {
                        Thread.Sleep(1000);
                        index = 0;
                    }
                    #endregion
                    // A pause holds this loop until it is resumed or the window closes.
                    while (pause && !stop)
                    {
                        Thread.Sleep(100);
                    }
                    // Reached once a pause has ended or stop is set. Only a raised stop flag makes
                    // this true, so this is where closing ends the thread.
                    if (pause || stop)
                    {
                        return;
                    }
                    link = null;
                    lock (linkCheckManager.processLinkQueue)
                    {
                        // An empty queue with an idle pool ends the run. Every row gets the Level3 icon, the form
                        // closes and the loop exits. All of this happens while the queue lock is
                        // held.
                        if (linkCheckManager.processLinkQueue.Queue.Count == 0 && pool.Idle)
                        {
                            lvLinks.ItemForeach(delegate(ListViewItem lvi)
                            {
                                lvi.ImageIndex = PageLevel.Level3;
                            });
                            lvDeadLinks.ItemForeach(delegate(ListViewItem lvi)
                            {
                                lvi.ImageIndex = PageLevel.Level3;
                            });
                            BeginInvoke(new MethodInvoker(Close));
                            // break leaves the outer loop and ends the thread. Close is posted
                            // with BeginInvoke rather than Invoke, so this thread does not wait
                            // for FormClosing, which itself waits for this thread to end.
                            break;
                        }
                        if (linkCheckManager.processLinkQueue.Queue.Count > 0)
                        {
                            link = linkCheckManager.processLinkQueue.DeQueue();
                        }
                    }
                    // The pool is still crawling pages that may queue more links.
                    if (link == null)
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    ProcessNextLevelUrl(link);
                    InvokeAddDeadNode(link);
                    // Counts processed links toward the ThreadCount batch that triggers the
                    // one-second sleep.
                    index++;
                }
            });
            thread.Start();
        }
        #endregion
        #endregion

        #region ui操作
        #region 启动窗体事件
        private void PageKeywordsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing order is: hide the form, stop the pool, raise the stop flag, then wait
            // for the queue thread. Raising the flag keeps running items from queuing new work.
            // While waiting, the window's messages are still handled, so a worker's Invoke can finish.
            this.Visible = false;
            pool.Stop();
            stop = true;
            if (thread != null)
            {
                while (!thread.Join(100))
                {
                    Application.DoEvents();
                }
            }
        }
        #endregion

        #region 开始检查
        /// <summary>
        /// Starts the pool, then copies the depth box into linkLevel and starts the queue thread.
        /// The Start button stays disabled afterward, so it cannot start a second queue thread.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            pool.Start();

            #region 开始
            btnStart.Enabled = false;
            btnPause.Enabled = true;
            #endregion

            #region 模拟加入请求
            linkLevel = LinkLevel;
            Do();
            #endregion
        }
        #endregion

        #region 暂停检查
        /// <summary>
        /// Pausing holds both the pool and the queue thread, which polls the flag; a second click
        /// resumes both and restores the button's caption.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            pause = !pause;
            if (pause)
            {
                pool.Pause();
                btnPause.Text = "继续(&G)";
            }
            else
            {
                pool.Resume();
                btnPause.Text = "暂停(&S)";
            }
        }
        #endregion

        #region ShowLinkDetail
        /// <summary>
        /// Fills the detail panel from one LinkCheck, hides both lists and shows the panel in their
        /// place; type and size appear only for a successful link.
        /// </summary>
        public void ShowLinkDetail(LinkCheck link)
        {
            pnlDetail.Location = new Point(5, 5);
            txtDeadLinkUrl.Text = link.LinkUrl;
            if (link.IsSuccess)
            {
                lblState.Text = "连接正常";
                lblContentType.Text = link.ContentType;
                lblContentSize.Text = link.Length.ToString();
            }
            else
            {
                lblState.Text = "连接失败";
                lblContentType.Text = string.Empty;
                lblContentSize.Text = string.Empty;
            }
            pnlDetail.Visible = true;
            lvDeadLinks.Visible = false;
            lvLinks.Visible = false;

            // Cleared first so a previous link's sources do not remain. Each entry is a source
            // address, which lbInLinkList_DoubleClick opens.
            lbInLinkList.Items.Clear();
            if (link.InLinks != null && link.InLinks.Count > 0)
            {
                lblInLinks.Text = link.InLinks.Count.ToString();
                for (int i = 0; i < link.InLinks.Count; i++)
                {
                    lbInLinkList.Items.Add(((LinkCheck)link.InLinks[i]).LinkUrl);
                }
            }
            else
            {
                lblInLinks.Text = "0";
            }
            lblOutLinks.Text = "0";
            if (link.OutLinks != null)
            {
                lblOutLinks.Text = link.OutLinks.Count.ToString();
            }
            // The PR value comes from the manager's GetStaticPageRank and is looked up each time
            // the panel is shown.
            lblPR.Text = linkCheckManager.GetStaticPageRank(link.LinkUrl).ToString();
        }
        #endregion

        #region btnCloseDetail_Click
        /// <summary>
        /// Undoes the visibility switch made by ShowLinkDetail.
        /// </summary>
        private void btnCloseDetail_Click(object sender, EventArgs e)
        {
            pnlDetail.Visible = false;
            lvDeadLinks.Visible = true;
            lvLinks.Visible = true;
        }
        #endregion

        #region lvDeadLinks_SelectedIndexChanged
        private void lvDeadLinks_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region btnOpenLink_Click
        /// <summary>
        /// Opens the detail panel's address in an IEForm owned by the main window; the title is set
        /// after Show.
        /// </summary>
        private void btnOpenLink_Click(object sender, EventArgs e)
        {
            IEForm ieForm = new IEForm();
            ieForm.URL = txtDeadLinkUrl.Text;
            ieForm.Show(Program.MainForm);
            ieForm.Text = string.Format("{0}快照", txtDeadLinkUrl.Text);
        }
        #endregion

        #region lbInLinkList_DoubleClick
        /// <summary>
        /// The page opened is the selected in-link, while the window title is built from the detail
        /// panel's address.
        /// </summary>
        private void lbInLinkList_DoubleClick(object sender, EventArgs e)
        {
            if (lbInLinkList.SelectedItem == null)
            {
                return;
            }
            IEForm ieForm = new IEForm();
            ieForm.URL = lbInLinkList.SelectedItem.ToString();
            ieForm.Show(Program.MainForm);
            ieForm.Text = string.Format("{0}快照", txtDeadLinkUrl.Text);
        }
        #endregion

        #region lvLinks
        /// <summary>
        /// A row's Text is its first cell, the address, and it is used to look up the LinkCheck in
        /// the manager.
        /// </summary>
        private void lvLinks_Click(object sender, EventArgs e)
        {
            if (lvLinks.SelectedItems.Count > 0)
            {
                LinkCheck link = linkCheckManager.GetLinkCheckByUrl(lvLinks.SelectedItems[0].Text);
                ShowLinkDetail(link);
            }
        }

        private void lvLinks_DoubleClick(object sender, EventArgs e)
        {
            if (lvLinks.SelectedItems.Count > 0)
            {
                IEForm ieForm = new IEForm();
                ieForm.URL = lvLinks.SelectedItems[0].Text;
                ieForm.Show(Program.MainForm);
                ieForm.Text = string.Format("{0}快照", ieForm.URL);
            }
        }
        #endregion

        #region lvDeadLinks
        /// <summary>
        /// Dead-list rows also hold the address in their first cell, so they use the same lookup
        /// and detail panel.
        /// </summary>
        private void lvDeadLinks_Click(object sender, EventArgs e)
        {
            if (lvDeadLinks.SelectedItems.Count > 0)
            {
                LinkCheck link = linkCheckManager.GetLinkCheckByUrl(lvDeadLinks.SelectedItems[0].Text);
                ShowLinkDetail(link);
            }
        }

        private void lvDeadLinks_DoubleClick(object sender, EventArgs e)
        {
            if (lvDeadLinks.SelectedItems.Count > 0)
            {
                IEForm ieForm = new IEForm();
                ieForm.URL = lvDeadLinks.SelectedItems[0].Text;
                ieForm.Show(Program.MainForm);
                ieForm.Text = string.Format("{0}快照", ieForm.URL);
            }
        }
        #endregion

        #endregion

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDeep;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private DoubleBufferListView lvLinks;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private DoubleBufferListView lvDeadLinks;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.Panel pnlDetail;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblOutLinks;
        private System.Windows.Forms.Label lblInLinks;
        private System.Windows.Forms.ListBox lbInLinkList;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox txtDeadLinkUrl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCloseDetail;
        private System.Windows.Forms.Button btnOpenLink;
        private System.Windows.Forms.Label lblContentType;
        private System.Windows.Forms.Label lblContentSize;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtThreadCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbGetPR;
        private System.Windows.Forms.Label lblPR;
        private System.Windows.Forms.RadioButton rbDbClick;
        private System.Windows.Forms.RadioButton rbClick;

        /// <summary>
        /// The component container is disposed only on an explicit Dispose, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOK and btnCanel are locals held only by the form's Controls. pnlDetail is added to
        /// Controls first, which puts it at the front of the z-order. lvLinks gets seven columns
        /// and lvDeadLinks eleven, more than ShowLink and AddDeadLink fill.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button();
            System.Windows.Forms.Button btnCanel = new System.Windows.Forms.Button();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDeep = new System.Windows.Forms.TextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.lvLinks = new DoubleBufferListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.btnPause = new System.Windows.Forms.Button();
            this.lvDeadLinks = new DoubleBufferListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDeadLinkUrl = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblContentType = new System.Windows.Forms.Label();
            this.lblContentSize = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblInLinks = new System.Windows.Forms.Label();
            this.lblOutLinks = new System.Windows.Forms.Label();
            this.lblPR = new System.Windows.Forms.Label();
            this.lbInLinkList = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOpenLink = new System.Windows.Forms.Button();
            this.btnCloseDetail = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtThreadCount = new System.Windows.Forms.TextBox();
            this.cbGetPR = new System.Windows.Forms.CheckBox();
            this.rbClick = new System.Windows.Forms.RadioButton();
            this.rbDbClick = new System.Windows.Forms.RadioButton();
            this.pnlDetail.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "网址:";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(60, 12);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(320, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(390, 15);
            this.label2.Name = "label2";
            this.label2.Text = "深度:";
            // 
            // txtDeep
            // 
            this.txtDeep.Location = new System.Drawing.Point(430, 12);
            this.txtDeep.Name = "txtDeep";
            this.txtDeep.Size = new System.Drawing.Size(40, 21);
            this.txtDeep.Text = "3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(480, 15);
            this.label3.Name = "label3";
            this.label3.Text = "线程:";
            // 
            // txtThreadCount
            // 
            this.txtThreadCount.Location = new System.Drawing.Point(520, 12);
            this.txtThreadCount.Name = "txtThreadCount";
            this.txtThreadCount.Size = new System.Drawing.Size(40, 21);
            this.txtThreadCount.Text = "10";
            // 
            // cbGetPR
            // 
            this.cbGetPR.AutoSize = true;
            this.cbGetPR.Location = new System.Drawing.Point(575, 14);
            this.cbGetPR.Name = "cbGetPR";
            this.cbGetPR.Text = "PR";
            // 
            // rbClick
            // 
            this.rbClick.AutoSize = true;
            this.rbClick.Checked = true;
            this.rbClick.Location = new System.Drawing.Point(12, 42);
            this.rbClick.Name = "rbClick";
            this.rbClick.Text = "单击";
            // 
            // rbDbClick
            // 
            this.rbDbClick.AutoSize = true;
            this.rbDbClick.Location = new System.Drawing.Point(80, 42);
            this.rbDbClick.Name = "rbDbClick";
            this.rbDbClick.Text = "双击";
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(590, 38);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.Text = "开始(&B)";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnPause
            // 
            this.btnPause.Enabled = false;
            this.btnPause.Location = new System.Drawing.Point(670, 38);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 23);
            this.btnPause.Text = "暂停(&S)";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // lvLinks
            // 
            this.lvLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvLinks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.lvLinks.FullRowSelect = true;
            this.lvLinks.Location = new System.Drawing.Point(12, 68);
            this.lvLinks.Name = "lvLinks";
            this.lvLinks.Size = new System.Drawing.Size(736, 230);
            this.lvLinks.View = System.Windows.Forms.View.Details;
            this.lvLinks.Click += new System.EventHandler(this.lvLinks_Click);
            this.lvLinks.DoubleClick += new System.EventHandler(this.lvLinks_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "链接地址";
            this.columnHeader1.Width = 300;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "状态";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "内容类型";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "大小";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "目标窗口";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "备注";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "PR";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 305);
            this.label4.Name = "label4";
            this.label4.Text = "死链接:";
            // 
            // lvDeadLinks
            // 
            this.lvDeadLinks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDeadLinks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20});
            this.lvDeadLinks.FullRowSelect = true;
            this.lvDeadLinks.Location = new System.Drawing.Point(12, 325);
            this.lvDeadLinks.Name = "lvDeadLinks";
            this.lvDeadLinks.Size = new System.Drawing.Size(736, 150);
            this.lvDeadLinks.View = System.Windows.Forms.View.Details;
            this.lvDeadLinks.SelectedIndexChanged += new System.EventHandler(this.lvDeadLinks_SelectedIndexChanged);
            this.lvDeadLinks.Click += new System.EventHandler(this.lvDeadLinks_Click);
            this.lvDeadLinks.DoubleClick += new System.EventHandler(this.lvDeadLinks_DoubleClick);
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "死链接地址";
            this.columnHeader9.Width = 300;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "状态";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "来源页面";
            this.columnHeader11.Width = 200;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "内容类型";
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "大小";
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "目标窗口";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "备注";
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "级别";
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "入链";
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "出链";
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "PR";
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 490);
            this.lblInfo.Name = "lblInfo";
            // 
            // btnOK
            // 
            btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnOK.Location = new System.Drawing.Point(592, 485);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.Text = "确定(&O)";
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCanel
            // 
            btnCanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCanel.Location = new System.Drawing.Point(673, 485);
            btnCanel.Name = "btnCanel";
            btnCanel.Size = new System.Drawing.Size(75, 23);
            btnCanel.Text = "关闭(&C)";
            btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // pnlDetail
            // 
            this.pnlDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetail.Controls.Add(this.label5);
            this.pnlDetail.Controls.Add(this.txtDeadLinkUrl);
            this.pnlDetail.Controls.Add(this.label8);
            this.pnlDetail.Controls.Add(this.lblState);
            this.pnlDetail.Controls.Add(this.label6);
            this.pnlDetail.Controls.Add(this.lblContentType);
            this.pnlDetail.Controls.Add(this.lblContentSize);
            this.pnlDetail.Controls.Add(this.label7);
            this.pnlDetail.Controls.Add(this.lblInLinks);
            this.pnlDetail.Controls.Add(this.lblOutLinks);
            this.pnlDetail.Controls.Add(this.lblPR);
            this.pnlDetail.Controls.Add(this.lbInLinkList);
            this.pnlDetail.Controls.Add(this.panel2);
            this.pnlDetail.Location = new System.Drawing.Point(5, 5);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(750, 470);
            this.pnlDetail.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 12);
            this.label5.Name = "label5";
            this.label5.Text = "链接地址:";
            // 
            // txtDeadLinkUrl
            // 
            this.txtDeadLinkUrl.Location = new System.Drawing.Point(80, 9);
            this.txtDeadLinkUrl.Name = "txtDeadLinkUrl";
            this.txtDeadLinkUrl.ReadOnly = true;
            this.txtDeadLinkUrl.Size = new System.Drawing.Size(650, 21);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 40);
            this.label8.Name = "label8";
            this.label8.Text = "状态:";
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(80, 40);
            this.lblState.Name = "lblState";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 64);
            this.label6.Name = "label6";
            this.label6.Text = "类型/大小:";
            // 
            // lblContentType
            // 
            this.lblContentType.AutoSize = true;
            this.lblContentType.Location = new System.Drawing.Point(80, 64);
            this.lblContentType.Name = "lblContentType";
            // 
            // lblContentSize
            // 
            this.lblContentSize.AutoSize = true;
            this.lblContentSize.Location = new System.Drawing.Point(260, 64);
            this.lblContentSize.Name = "lblContentSize";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 88);
            this.label7.Name = "label7";
            this.label7.Text = "入链/出链/PR:";
            // 
            // lblInLinks
            // 
            this.lblInLinks.AutoSize = true;
            this.lblInLinks.Location = new System.Drawing.Point(100, 88);
            this.lblInLinks.Name = "lblInLinks";
            // 
            // lblOutLinks
            // 
            this.lblOutLinks.AutoSize = true;
            this.lblOutLinks.Location = new System.Drawing.Point(160, 88);
            this.lblOutLinks.Name = "lblOutLinks";
            // 
            // lblPR
            // 
            this.lblPR.AutoSize = true;
            this.lblPR.Location = new System.Drawing.Point(220, 88);
            this.lblPR.Name = "lblPR";
            // 
            // lbInLinkList
            // 
            this.lbInLinkList.Location = new System.Drawing.Point(10, 112);
            this.lbInLinkList.Name = "lbInLinkList";
            this.lbInLinkList.Size = new System.Drawing.Size(720, 300);
            this.lbInLinkList.DoubleClick += new System.EventHandler(this.lbInLinkList_DoubleClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOpenLink);
            this.panel2.Controls.Add(this.btnCloseDetail);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(748, 40);
            // 
            // btnOpenLink
            // 
            this.btnOpenLink.Location = new System.Drawing.Point(570, 8);
            this.btnOpenLink.Name = "btnOpenLink";
            this.btnOpenLink.Size = new System.Drawing.Size(75, 23);
            this.btnOpenLink.Text = "打开(&O)";
            this.btnOpenLink.Click += new System.EventHandler(this.btnOpenLink_Click);
            // 
            // btnCloseDetail
            // 
            this.btnCloseDetail.Location = new System.Drawing.Point(655, 8);
            this.btnCloseDetail.Name = "btnCloseDetail";
            this.btnCloseDetail.Size = new System.Drawing.Size(75, 23);
            this.btnCloseDetail.Text = "返回(&R)";
            this.btnCloseDetail.Click += new System.EventHandler(this.btnCloseDetail_Click);
            // 
            // PrDeadLinkCheckForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = btnCanel;
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDeep);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtThreadCount);
            this.Controls.Add(this.cbGetPR);
            this.Controls.Add(this.rbClick);
            this.Controls.Add(this.rbDbClick);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.lvLinks);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lvDeadLinks);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCanel);
            this.Name = "PrDeadLinkCheckForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "死链接检测";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PageKeywordsForm_FormClosing);
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
