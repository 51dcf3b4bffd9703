/*
 * A Windows Forms window that runs one collection job for a column config and site on a background
 * thread, lists each document it collects, previews the selected one in an embedded browser, and
 * publishes the checked ones on a second background thread. The collector calls OnDocument for
 * each document from its own thread. OnDocument queues the list and counter updates onto the UI
 * thread with BeginInvoke, and it can also auto-publish straight from the worker thread.
 * StartToCollect and Publish each join their previous thread before starting a new one. Stop and
 * form closing abort only the collector thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.SmartCollector.Utils;
using CookComputing.XmlRpc;
using Valletor.ValmeTro.SmartCollector.Properties;

namespace Valletor.ValmeTro.SmartCollector
{
	public class CollectorRunner : Form
	{

		#region 内部成员

		private System.ComponentModel.IContainer components;
		private SplitContainer splitContainer1;
		private Button btnPublish;
		private Label label1;
		private TextBox txtKeywords;
		private CheckBox cbSelectAll;
		private ListView lvDocumentList;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader2;
		private Panel panel1;
		private WebBrowser webBrowser;
		private ColumnHeader columnHeader4;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripProgressBar progressBar;
		private ToolStripStatusLabel lblCount;
		private ToolStripStatusLabel lblStatus;
		private Button btnStop;
		private Button btnStart;
		private ColumnHeader columnHeader5;
        private Button btnOrder;
        private Button btnClear;

		/// <summary>
		/// Set when a collection starts and cleared only by Stop or by closing the form;
		/// FormClosing treats non-null as a job in progress.
		/// </summary>
		private Thread collectorThread;
        private Thread publishThread;

		private ColumnConfig config;
		private CollectorSite site;

		/// <summary>
		/// Number of documents added to the list since the last StartToCollect; changed only inside
		/// callbacks queued to the UI thread.
		/// </summary>
		private int successed;
		/// <summary>
		/// Incremented by the KeywordProcessed callback each time the collector finishes a keyword;
		/// shown as the first status number.
		/// </summary>
		private int keywordcounter;
		/// <summary>
		/// URL-decoded keyword currently being collected; OnDocument logs and auto-publishes only
		/// while it is non-null.
		/// </summary>
		private string currentkeyword;
        #endregion

        /// <summary>
        /// 窗体释放资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，则为 true；否则为 false。 </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column headers run Status, Title, Url, Publish date, Collect time, which matches the
        /// order in which OnDocument adds sub-items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitContainer1 = new SplitContainer();
            this.lvDocumentList = new ListView();
            this.cbSelectAll = new CheckBox();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.btnOrder = new Button();
            this.btnClear = new Button();
            this.btnPublish = new Button();
            this.label1 = new Label();
            this.txtKeywords = new TextBox();
            this.panel1 = new Panel();
            this.webBrowser = new WebBrowser();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.lblCount = new ToolStripStatusLabel();
            this.lblStatus = new ToolStripStatusLabel();
            this.btnStop = new Button();
            this.btnStart = new Button();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";

            splitContainer1.Panel1.Controls.Add(lvDocumentList);
            splitContainer1.Panel1.Controls.Add(cbSelectAll);
            splitContainer1.Panel1.Controls.Add(btnOrder);
            splitContainer1.Panel1.Controls.Add(btnClear);
            splitContainer1.Panel1.Controls.Add(btnPublish);
            splitContainer1.Panel1.Controls.Add(btnStart);
            splitContainer1.Panel1.Controls.Add(btnStop);
            splitContainer1.Panel1.Controls.Add(label1);
            splitContainer1.Panel1.Controls.Add(txtKeywords);

            splitContainer1.Panel2.Controls.Add(panel1);
            splitContainer1.Panel2.Controls.Add(statusStrip1);

            splitContainer1.Size = new Size(870, 507);
            splitContainer1.SplitterDistance = 286;
            splitContainer1.TabIndex = 0;

            lvDocumentList.CheckBoxes = true;
            lvDocumentList.Columns.AddRange(new ColumnHeader[]
			{
				columnHeader5,
				columnHeader1,
				columnHeader3,
				columnHeader4,
				columnHeader2
			});
            lvDocumentList.FullRowSelect = true;
            lvDocumentList.HideSelection = false;
            lvDocumentList.Location = new Point(0, 72);
            lvDocumentList.Name = "lvDocumentList";
            lvDocumentList.ShowItemToolTips = true;
            lvDocumentList.Size = new Size(282, 428);
            lvDocumentList.TabIndex = 4;
            lvDocumentList.UseCompatibleStateImageBehavior = false;
            lvDocumentList.View = View.Details;
            lvDocumentList.SelectedIndexChanged += new EventHandler(lvDocumentList_SelectedIndexChanged);

            cbSelectAll.AutoSize = true;
            cbSelectAll.Location = new Point(12, 49);
            cbSelectAll.Name = "cbSelectAll";
            cbSelectAll.Size = new Size(48, 16);
            cbSelectAll.TabIndex = 6;
            cbSelectAll.Text = "全选";
            cbSelectAll.UseVisualStyleBackColor = true;
            cbSelectAll.CheckedChanged += new EventHandler(cbSelectAll_CheckedChanged);

            columnHeader5.Text = "状态";

            columnHeader1.Text = "标题";
            columnHeader1.Width = 60;

            columnHeader3.Text = "地址";
            columnHeader3.Width = 60;

            columnHeader4.Text = "发布日期";
            columnHeader4.Width = 70;

            columnHeader2.Text = "采集时间";

            btnOrder.Location = new Point(113, 12);
            btnOrder.Name = "btnOrder";
            btnOrder.Size = new Size(68, 23);
            btnOrder.TabIndex = 8;
            btnOrder.Text = "顺序采集";
            btnOrder.UseVisualStyleBackColor = true;
            btnOrder.Click += new EventHandler(btnOrder_Click);

            btnClear.Location = new Point(187, 12);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(92, 23);
            btnClear.TabIndex = 7;
            btnClear.Text = "清空采集结果";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += new EventHandler(btnClear_Click);

            btnPublish.Location = new Point(68, 44);
            btnPublish.Name = "btnPublish";
            btnPublish.Size = new Size(76, 23);
            btnPublish.TabIndex = 5;
            btnPublish.Text = "发布选中";
            btnPublish.UseVisualStyleBackColor = true;
            btnPublish.Click += new EventHandler(btnPublish_Click);

            label1.AutoSize = true;
            label1.Location = new Point(10, 18);
            label1.Name = "label1";
            label1.Size = new Size(65, 12);
            label1.TabIndex = 1;
            label1.Text = "关键词：";

            txtKeywords.Location = new Point(72, 15);
            txtKeywords.Name = "txtKeywords";
            txtKeywords.Size = new Size(204, 21);
            txtKeywords.TabIndex = 0;

            panel1.Controls.Add(webBrowser);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(580, 485);
            panel1.TabIndex = 1;

            webBrowser.Dock = DockStyle.Fill;
            webBrowser.AllowWebBrowserDrop = false;
            webBrowser.WebBrowserShortcutsEnabled = false;
            webBrowser.Location = new Point(0, 0);
            webBrowser.MinimumSize = new Size(20, 20);
            webBrowser.Name = "webBrowser";
            webBrowser.Size = new Size(580, 507);
            webBrowser.TabIndex = 1;

            statusStrip1.Items.AddRange(new ToolStripItem[]
			{
				toolStripStatusLabel1,
				progressBar,
				lblCount,
				lblStatus
			});
            statusStrip1.Location = new Point(0, 485);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(580, 22);
            statusStrip1.TabIndex = 0;

            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(113, 17);
            toolStripStatusLabel1.Text = "当前/已采集/成功/已处理";

            progressBar.Name = "progressBar";
            progressBar.Size = new Size(150, 16);

            lblCount.Name = "lblCount";
            lblCount.Size = new Size(53, 17);
            lblCount.Text = "lblCount";

            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(49, 17);
            lblStatus.Text = "lblStatus";

            btnStop.Enabled = false;
            btnStop.Location = new Point(148, 44);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(75, 23);
            btnStop.TabIndex = 9;
            btnStop.Text = "停止采集";
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += new EventHandler(btnStop_Click);

            btnStart.Location = new Point(72, 44);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(75, 23);
            btnStart.TabIndex = 10;
            btnStart.Text = "开始采集";
            btnStart.UseVisualStyleBackColor = true;
            btnStart.Click += new EventHandler(btnStart_Click);

            ClientSize = new Size(870, 507);
            Controls.Add(splitContainer1);
            KeyPreview = true;
            Name = "CollectorRunner";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CollectorRunner";
            FormClosing += new FormClosingEventHandler(CollectorRunner_FormClosing);

            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
        }

		public CollectorRunner(ColumnConfig config, CollectorSite site)
		{
			InitializeComponent();
			this.config = config;
			this.site = site;
		}

		/// <summary>
		/// Adds each list item whose Tag is a NewsDocument to a new draft, skipping a URL already
		/// in the draft, so duplicate URLs appear once; then saves and shows the draft.
		/// </summary>
		private void ShowDraft()
		{
			DraftContent content = new DraftContent();
			foreach (ListViewItem item in lvDocumentList.Items)
			{
				NewsDocument doc = item.Tag as NewsDocument;
				if (doc != null && !content.Draft.Documents.Exists(d => d.Url == doc.Url))
					content.Draft.Documents.Add(doc);
			}
			ContentUtil.SaveDraft(content.Draft);
			DraftCommand.ShowDraft(content);
		}

		private void ShowDocument(NewsDocument doc)
		{
			webBrowser.Url = new Uri(Utility.GenerateShowDocumentUrl(doc));
		}

		/// <summary>
		/// Called on the collector thread for every document, whether or not collection succeeded.
		/// </summary>
		private void OnDocument(object sender, CollectEventArgs e)
		{
			//1.加入视图中
			NewsDocument doc = e.Document as NewsDocument;
			// RemoveHref runs here on the worker thread, before the UI callback reads the
			// document.
			if (e.Succeessed && doc != null)
				e.Document.RemoveHref(doc.Website);
			// Controls may only be touched on the UI thread, so this work is queued; it may run
			// after the auto-publish code below has already executed.
			this.BeginInvoke(new MethodInvoker(() =>
			{
				if (e.Succeessed && doc != null)
				{
					this.successed++;
					lvDocumentList.BeginUpdate();
					// Image index 1 marks a collected item; Publish later switches it to 0.
					ListViewItem item = new ListViewItem("成功采集", 1);
					item.SubItems.Add(e.Document.Title);
					item.Tag = e.Document;
					lvDocumentList.Items.Add(item);

					item.SubItems.Add(e.Document.Url);
					item.SubItems.Add(doc.publishTime.ToString());
					item.SubItems.Add(doc.collectTime.ToString());
					lvDocumentList.EndUpdate();

					//2.保存文档
					LocalDocument.Instance.Save(doc);
				}
				// Advances once per document, including failures, and stops at Maximum so further
				// documents do not push Value out of range.
				if (progressBar.Value < progressBar.Maximum)
					progressBar.Value += 1;
				// The fourth number is successes minus checked items, e.g. 10 successes with 3
				// checked shows 7.
				toolStripStatusLabel1.Text = string.Format("{0}/{1}/{2}/{3}", this.keywordcounter, lvDocumentList.Items.Count, this.successed, this.successed - lvDocumentList.CheckedItems.Count);//注意此处假定了没有PUBED值
			}));
			if (currentkeyword != null && e.Succeessed && e.Document is NewsDocument && ((NewsDocument)e.Document).publishTime.IsNotNull()){
                DateTime time = ((NewsDocument)e.Document).publishTime.ToDate(DateTime.Now);

                LogUtil.Info(string.Format("关键词 {0} 采集文档 {1} {2}", currentkeyword, ((NewsDocument)e.Document).Title, ((NewsDocument)e.Document).ImportantKey ? "重要" : "并非"));

                // With FilterAfterDays = 7 the window runs from midnight seven days ago up to, but
                // not including, midnight tomorrow.
                DateTime dvTomorrow = DateTime.Now.AddDays(1).Date;
                DateTime dvSevenDayAgo = DateTime.Now.AddDays(-config.FilterAfterDays).Date;
                //不重要且已传递过时间则跳过
                if (config.SkipFilter && time < config.CollectDateFrom.ToDate(DateTime.Now) && !((NewsDocument)e.Document).ImportantKey)
                {
                        // Skips only the auto-publish; the queued callback above still adds and
                        // saves the document.
                        return;
                }

				if (currentkeyword != null && e.Succeessed && e.Document is NewsDocument && ((NewsDocument)e.Document).publishTime.IsNotNull() && config.AutoPublish)
				{
                    // Important documents are published whatever their date; others only inside
                    // the window.
                    if (((NewsDocument)e.Document).ImportantKey || (dvSevenDayAgo <= time && time < dvTomorrow))
					{
						Utility.PublishDocument(config, site, e.Document as NewsDocument);
					}
				}
			}
		}

		/// <summary>
		/// 开始采集
		/// </summary>
		public void StartToCollect()
		{
			if (collectorThread != null)
			{
				// Blocks the caller, usually the UI thread, until the previous collection ends.
				collectorThread.Join();
			}
			this.successed = 0;
			// Queued before the new thread starts, so the clear runs ahead of any item that
			// OnDocument queues later.
			lvDocumentList.BeginInvoke(new MethodInvoker(() =>
			{
				lvDocumentList.Items.Clear();
				lblCount.Text = "";
				progressBar.Value = 0;
				// Sets Stop enabled and Start disabled in one expression.
				btnStart.Enabled = !(btnStop.Enabled = true);
			}));
			collectorThread = new Thread(() =>
			{
				CollectRunnerContext context = new CollectRunnerContext();
				// In order mode the next keyword is passed raw. Otherwise: an entry URL without
				// "{0}" and no normal keyword yields "index"; a search.sina.com.cn URL or one
				// containing "k={0}" yields the raw keyword; any other case yields the URL-encoded
				// keyword.
				context.KeywordProvider = () =>
				{
					if (this.config.OrderCollect())
						return this.config.GetNextKeyword();
					else
					{
                        //特殊情况，比如低价居浪，关键词对应的地址是形如baoding/index.html的形式，那么这个index会解释为关键词
                        if (this.config.EntryUrl.ToLower().IndexOf("{0}") < 0 && (this.config.NormalKeyword == null || this.config.NormalKeyword.Length == 0))
                            return "index";
                        //特殊情况，比如新浪微博搜索，关键词不进行编码
                        else if (this.config.EntryUrl.ToLower().IndexOf("search.sina.com.cn") >= 0 || this.config.EntryUrl.ToLower().IndexOf("k={0}") >= 0)
                            return this.config.GetNextKeyword();
                        else
                            return HttpUtility.UrlEncode(this.config.GetNextKeyword());
					}
				};
				// Outside order mode the collector is told there is exactly one keyword.
				context.KeywordsCountProvider = () => this.config.OrderCollect() ? this.config.GetRemainKeywordsCount() : 1;
				// Decoding undoes the encoding from KeywordProvider, so the log and the text box
				// show the readable keyword.
				context.KeywordProcessing = key => this.currentkeyword = HttpUtility.UrlDecode(key);
				context.KeywordProcessingUI = key => txtKeywords.Text = HttpUtility.UrlDecode(key);
				context.KeywordProcessed = key => keywordcounter++;
				context.KeywordProcessedUI = key => toolStripStatusLabel1.Text = string.Format("{0}/{1}/{2}/{3}", this.keywordcounter, lvDocumentList.Items.Count, this.successed, this.successed - lvDocumentList.CheckedItems.Count);
                context.AutoPublish = config.AutoPublish;
                // A URL already present in local storage counts as collected before.
                context.ExistsUrl = url => LocalDocument.Instance.Load(url) != null;

				// Runs synchronously until collection finishes, calling OnDocument for each
				// document.
				Collector.CollectDocuments(config, site, context, OnDocument);
				if (Settings.Default.ShowCollected)
				{
					this.BeginInvoke(new MethodInvoker(() => ShowDraft()));
				}
				// Re-enables Start and disables Stop once collection ends normally.
				this.BeginInvoke(new MethodInvoker(() => btnStart.Enabled = !(btnStop.Enabled = false)));
			});
			collectorThread.Start();
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			StartToCollect();
        }

		private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			foreach (ListViewItem item in lvDocumentList.Items){
                item.Checked = cbSelectAll.Checked;
            }
        }

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			if (this.collectorThread != null)
			{
				// Callbacks the thread already queued with BeginInvoke still run after the abort.
				this.collectorThread.Abort();
				this.collectorThread = null;
			}
			this.btnStart.Enabled = !(this.btnStop.Enabled = false);
		}

		private void lvDocumentList_SelectedIndexChanged(object sender, EventArgs e)
		{
            try
            {
                // Shows the first selected item; any exception from building the URL or navigating
                // is swallowed.
                if (lvDocumentList.SelectedItems.Count > 0 && this.config != null && lvDocumentList.SelectedItems[0].Tag != null && (lvDocumentList.SelectedItems[0].Tag as NewsDocument) != null)
                    ShowDocument(lvDocumentList.SelectedItems[0].Tag as NewsDocument);
            }
            catch (Exception)
            {
            }
		}

		/// <summary>
		/// 发布选择的文档
		/// </summary>
		private void Publish()
		{
            if (publishThread != null)
            {
                // Waits for an earlier publish run so two runs never overlap.
                publishThread.Join();
            }

            // While publishing, Stop is enabled, but its handler aborts only the collector thread.
            this.BeginInvoke(new MethodInvoker(() => { btnStart.Enabled = btnClear.Enabled = btnPublish.Enabled= !(btnStop.Enabled = true); }));
			// Reads CheckedItems on the UI thread; the item list is snapshotted here so
			// later UI changes do not shift the index pairing between items and docs.
			List<ListViewItem> items = new List<ListViewItem>();
			// docs[i] belongs to items[i]; a Tag that is not a NewsDocument becomes null here.
			List<NewsDocument> docs = new List<NewsDocument>();
			foreach (ListViewItem item in lvDocumentList.CheckedItems)
			{
				items.Add(item);
				docs.Add(item.Tag as NewsDocument);
			}
            publishThread = new Thread(() =>
            {
                foreach (ListViewItem item in items)
                {
                        this.BeginInvoke(new MethodInvoker(() => { item.ImageIndex = 0; item.SubItems[0].Text = "正在保存"; }));
                }
				for (int i = 0; i < items.Count; i++)
				{
                    NewsDocument doc = docs[i];
                    if (doc != null)
                    {
                        //保存文档
                        LocalDocument.Instance.Save(doc);
                        // Copied into a loop-local variable so each queued callback captures its
                        // own item, not the shared index i.
                        ListViewItem savedItem = items[i];
                        this.BeginInvoke(new MethodInvoker(() => { savedItem.SubItems[0].Text = "正在保存"; savedItem.ForeColor = Color.Black; }));
                    }
				}
				//发布
				foreach(NewsDocument doc in docs){
                    // IndexOf returns the first match, so a repeated document or null maps to the
                    // first item holding it.
                    ListViewItem publishItem = items[docs.IndexOf(doc)];
                    this.BeginInvoke(new MethodInvoker(() => { publishItem.SubItems[0].Text = "正在发布"; publishItem.ForeColor = Color.Black; }));
					// Publishing runs synchronously on this thread, one document at a time,
					// including null entries.
					PublishStatus statues = Utility.PublishDocument(config, site, doc);
                    Color color = Color.Black;
                    // Statuses other than Fail and Successed keep the black colour.
                    switch (statues)
                    {
                        case PublishStatus.Fail:
                            color = Color.Red;
                            break;
                        case PublishStatus.Successed:
                            color = Color.Green;
                            break;
                    }
                    string statusText = statues.ToString();
                    this.BeginInvoke(new MethodInvoker(() => { publishItem.SubItems[0].Text = statusText; publishItem.ForeColor = color; }));
				}

				//处理完成
				this.BeginInvoke(new MethodInvoker(() => {
                    btnStop.Enabled = false;
					btnStart.Enabled = true;
                    btnClear.Enabled = true;
                    btnPublish.Enabled = true;
				}));
			});
            publishThread.Start();
		}

		private void btnPublish_Click(object sender, System.EventArgs e)
		{
			Publish();
		}

		private void btnOrder_Click(object sender, EventArgs e)
		{
			// Uses the same selection checks as the preview; config and its CollectorSite are
			// passed through "as", so a non-matching type arrives as null.
			if (lvDocumentList.SelectedItems.Count > 0 && this.config != null && lvDocumentList.SelectedItems[0].Tag != null && (lvDocumentList.SelectedItems[0].Tag as NewsDocument) != null)
			{
				Utility.MakeOrder(config as Column, config.CollectorSite as CollectorSite, lvDocumentList.SelectedItems[0].Tag as NewsDocument);
			}
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
            // Only the list is cleared; successed and keywordcounter keep their values.
            this.lvDocumentList.Items.Clear();
        }

		private void CollectorRunner_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Asks only when collectorThread is set; a running publish thread does not trigger the
			// prompt.
			if (this.collectorThread != null)
			{
				if (MessageBox.Show("采集或发布任务正在进行，退出将导致任务终止，是否确认退出？", "结束采集", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					this.collectorThread.Abort();
					this.collectorThread = null;
				}
				else 
					e.Cancel = true;
			}
		}
	}
}
