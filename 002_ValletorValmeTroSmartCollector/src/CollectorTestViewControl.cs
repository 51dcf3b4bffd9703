/*
 * Runs a one-off test of the current site's single list rule and shows what it collects.
 * StartToCollect starts a worker thread that reads the keyword box and then hands all rule work to
 * the UI thread through Invoke, so the rule setup and CollectList run there while the worker
 * waits. Each document the rule reports reaches OnDocument, which adds a row to the list view and
 * relabels it through RefreshDocument. Selecting a row opens its URL in the embedded browser. The
 * constructor also gives that browser and a new logger to the content object.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using ICSharpCode.SharpDevelop.Gui;
using System.Collections.Generic;
using ICSharpCode.Core;


namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// Description of CollectorTestViewControl.
	/// </summary>
	public class CollectorTestViewControl : UserControl
	{
		/// <summary>
		/// Shared with the rule run: the constructor fills its TestLog and testLogVC, and a
		/// Document handler stores each reported document in curdoc for RefreshDocument.
		/// </summary>
		private CollectorTestContent content;
        private SplitContainer splitContainer1;
        private Label label1;
        private CheckBox cbSelectAll;
        private Panel panel1;
        private WebBrowser webBrowser;
        private ToolStrip toolStrip1;
        private ToolStripButton tbtnCollect;
        private ToolStripButton tbtnStop;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel lblCount;
        private IContainer components;
        private ToolStripStatusLabel lblStatus;
        private ImageList imageList1;
        /// <summary>
        /// Replaced on every start, so Stop can only reach the most recently started thread.
        /// </summary>
        private Thread collectorThread;
        private Int32 successed = 0;
        private Int32 keywordcounter = 0;
        private String currentkeyword;
        private TextBox txtKeywords;
        private SplitContainer splitContainer2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel lblDraftCounter;
        private ListView lvDocumentList;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader5;
        private ToolStripButton btnHelp;
        
        
        private ColumnConfig fakeConfig = new ColumnConfig("ImportedNews", SimpleWeb.GetTemplateIDByName("列表模板"), 1, SimpleWeb.GetTemplateIDByName("内容模板"), null, null);
        private CollectorSite fakeSite;
        
        protected override void Dispose(Boolean disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CollectorTestViewControl));
            this.splitContainer1 = new SplitContainer();
            this.label1 = new Label();
            this.cbSelectAll = new CheckBox();
            this.panel1 = new Panel();
            this.webBrowser = new WebBrowser();
            this.toolStrip1 = new ToolStrip();
            this.tbtnCollect = new ToolStripButton();
            this.tbtnStop = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.progressBar = new ToolStripProgressBar();
            this.lblStatus = new ToolStripStatusLabel();
            this.lblCount = new ToolStripStatusLabel();
            this.imageList1 = new ImageList(this.components);
            this.txtKeywords = new TextBox();
            this.splitContainer2 = new SplitContainer();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.lblDraftCounter = new ToolStripStatusLabel();
            this.lvDocumentList = new ListView();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.btnHelp = new ToolStripButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtKeywords);
            this.splitContainer1.Panel1.Controls.Add(this.cbSelectAll);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(862, 369);
            this.splitContainer1.SplitterDistance = 30;
            this.splitContainer1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(2, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "采集器列表:";
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Location = new Point(69, 9);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new Size(72, 16);
            this.cbSelectAll.TabIndex = 0;
            this.cbSelectAll.Text = "选择所有";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.webBrowser);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(532, 335);
            this.panel1.TabIndex = 3;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Location = new Point(0, 25);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new Size(532, 310);
            this.webBrowser.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tbtnCollect,
            this.tbtnStop,
            this.btnHelp});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(532, 25);
            this.toolStrip1.TabIndex = 2;
            // 
            // tbtnCollect
            // 
            this.tbtnCollect.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tbtnCollect.Image = ((Image)(resources.GetObject("tbtnCollect.Image")));
            this.tbtnCollect.ImageTransparentColor = Color.Magenta;
            this.tbtnCollect.Name = "tbtnCollect";
            this.tbtnCollect.Size = new Size(123, 22);
            this.tbtnCollect.Text = "开始采集测试(&F5)";
            this.tbtnCollect.Click += new EventHandler(this.btnStart_Click);
            // 
            // tbtnStop
            // 
            this.tbtnStop.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tbtnStop.Image = ((Image)(resources.GetObject("tbtnStop.Image")));
            this.tbtnStop.ImageTransparentColor = Color.Magenta;
            this.tbtnStop.Name = "tbtnStop";
            this.tbtnStop.Size = new Size(55, 22);
            this.tbtnStop.Text = "停止(&S)";
            this.tbtnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.progressBar,
            this.lblStatus,
            this.lblCount});
            this.statusStrip1.Location = new Point(0, 447);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(862, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(150, 16);
            this.progressBar.Style = ProgressBarStyle.Continuous;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(35, 17);
            this.lblStatus.Text = "停止";
            // 
            // lblCount
            // 
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(137, 17);
            this.lblCount.Text = "成功0条，失败0条，共0条";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.txtKeywords.Location = new Point(71, 8);
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.Size = new Size(656, 21);
            this.txtKeywords.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lvDocumentList);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Size = new Size(862, 335);
            this.splitContainer2.SplitterDistance = 322;
            this.splitContainer2.TabIndex = 4;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(200, 17);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // lblDraftCounter
            // 
            this.lblDraftCounter.Name = "lblDraftCounter";
            this.lblDraftCounter.Size = new Size(86, 17);
            this.lblDraftCounter.Text = "草稿回收站:0条";
            // 
            // lvDocumentList
            // 
            this.lvDocumentList.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader2,
            this.columnHeader5});
            this.lvDocumentList.Dock = DockStyle.Fill;
            this.lvDocumentList.FullRowSelect = true;
            this.lvDocumentList.Location = new Point(0, 0);
            this.lvDocumentList.Name = "lvDocumentList";
            this.lvDocumentList.Size = new Size(322, 335);
            this.lvDocumentList.TabIndex = 1;
            this.lvDocumentList.UseCompatibleStateImageBehavior = false;
            this.lvDocumentList.View = View.Details;
            this.lvDocumentList.SelectedIndexChanged += new EventHandler(this.lvDocumentList_SelectedIndexChanged);
            // 
            // columnHeader4
            // 
            this.columnHeader4.DisplayIndex = 2;
            this.columnHeader4.Text = "序号";
            this.columnHeader4.Width = 58;
            // 
            // columnHeader1
            // 
            this.columnHeader1.DisplayIndex = 0;
            this.columnHeader1.Text = "标题";
            this.columnHeader1.Width = 138;
            // 
            // columnHeader3
            // 
            this.columnHeader3.DisplayIndex = 1;
            this.columnHeader3.Text = "栏目";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.DisplayIndex = 3;
            this.columnHeader2.Text = "抓取时间";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.DisplayIndex = 4;
            this.columnHeader5.Text = "状态";
            this.columnHeader5.Width = 40;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
            this.btnHelp.BackColor = Color.Transparent;
            this.btnHelp.ImageTransparentColor = Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(52, 22);
            this.btnHelp.Text = "帮助";
            this.btnHelp.TextAlign = ContentAlignment.MiddleLeft;
            this.btnHelp.TextDirection = ToolStripTextDirection.Horizontal;
            this.btnHelp.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // CollectorTestViewControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "CollectorTestViewControl";
            this.Size = new Size(862, 469);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The content must be non-null, because the constructor writes to its members.
        /// </summary>
        public CollectorTestViewControl(CollectorTestContent content)
		{
			this.content = content;
			fakeSite = new CollectorSite();
			fakeSite.UseProxy = "1";
			

			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// With this row hidden the keyword box stays as the designer left it, empty, so
			// has_keyword_list is false and a rule with HasKeyword is skipped.
			this.splitContainer1.Panel1.Visible = false;
			content.TestLog = new CollectLogger();
			content.testLogVC = this.webBrowser;
			webBrowser.Navigating += new WebBrowserNavigatingEventHandler(webBrowser_Navigating);
		}
		void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			
		}
		
		void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
		   
		}
		
		void ShowDocument(NewsDocument doc)
		{
			this.webBrowser.Navigate(doc.Url);
		}
		
		void RefreshDocument(ListViewItem li)
		{
			// curdoc stays null until the first Document event, so rows cannot be relabelled
			// before then.
			if (content.curdoc == null || li == null) return;
			String status = "无效数据";
			// Tag must hold a boxed int, or the cast throws. OnDocument always stores
			// STATUS_COLLECTED, so new rows take that branch.
			switch ((int)li.Tag)
			{
				case NewsDocument.STATUS_COLLECTED: status = "已采集"; break;
				case NewsDocument.STATUS_POST_DOCUMENT: status = "已发布"; break;	
				case NewsDocument.STATUS_RETIRED: status = "已回收"; break;
				default: status = "无效数据"; break;
					
			}
			// The title comes from curdoc, not from the row. The curdoc handler is subscribed
			// before OnDocument, so at this point it holds the document that produced this row.
			li.SubItems[1].Text = content.curdoc.Title;
            // Replaces the rule ID in the column cell with the name of the column owning that
            // rule. For example, ColumnID "r5" matching a rule in column "Sports" becomes
            // "Sports". Only columns with CollectorOK above zero are searched, and break leaves
            // only the inner loop.
            for (int i = 0; i < Core.Current.SiteConfig.Columns.Count; i++)
            {
                ColumnConfig column = Core.Current.SiteConfig.GetColumnConfigByName(Core.Current.SiteConfig.Columns[i].Name);
                if (column.CollectorOK > 0)
                {
                    foreach (CollectorRule _rule in column.Rules)
                    {
                        if (li.SubItems[2].Text == _rule.ID)
                        {
                            li.SubItems[2].Text = column.ColumnName;
                            break;
                        }
                    }
                }

            }
			li.SubItems[3].Text = content.curdoc.Addtime;
			li.SubItems[4].Text = status;
		}
		
		void ShowDraftCounter()
		{
			this.lblDraftCounter.Text = "已采集:" + this.lvDocumentList.Items.Count;
		}
		
		void OnDocument(object sender, CollectEventArgs e)
		{
			var doc = e.Document;
			// The sequence number is the row count plus one. It is read before the row is added,
			// from the thread that raised the event.
			ListViewItem li = new ListViewItem((this.lvDocumentList.Items.Count+1).ToString());
			li.SubItems.Add(doc.Title);
			li.SubItems.Add(doc.ColumnID);
			li.SubItems.Add(doc.Addtime);
			li.SubItems.Add("已采集");
			li.Tag = NewsDocument.STATUS_COLLECTED;  //collected.
			li.ToolTipText = doc.Url;
			// Invoke blocks until the UI thread has added the row, refreshed it and updated the
			// counter.
			this.Invoke(new EventHandler(delegate {this.lvDocumentList.Items.Add(li);
			this.RefreshDocument(li);
			this.ShowDraftCounter();}));
				
			
		}
		
		public void StartToCollect()
		{
            this.collectorThread = new Thread(delegate() {
                CollectorSite s = Core.Current.SiteConfig;
				s.Keywords = this.txtKeywords.Text;
				bool has_keyword_list = !Tools.StringHelper.IsNullOrEmpty(s.Keywords);
                
                var liststart = TimeCounter.Start();
                TimeSpan listspan;
                liststart.Stop();
                listspan = liststart.Duration();
				// Everything below runs on the UI thread. The worker waits here until CollectList
				// returns.
				this.Invoke(new EventHandler(delegate {
				CollectorItem item;
				// No rules only sets a status message. More than one rule is logged as an error.
				// In both cases nothing is collected.
				if (s.ListRules == null || s.ListRules.Count == 0)
				{
					lblStatus.Text = "没有列表规则";
					return;
				}
				if (s.ListRules.Count == 1)
				{
					item = s.ListRules[0];
				}
				else
				{
					LoggingService.Error("测试采集器列表，不应包含多个列表规则");
					return;
				}
				// The rule runs only when it is active and either needs no keyword or keywords
				// were supplied.
				if (item.State == CollectorRule.CL_STATE_ACTIVED && (!item.HasKeyword || has_keyword_list))
				{
					
                    item.Site = s;
                    // This subscription must come before OnDocument so that curdoc is set when
                    // RefreshDocument reads it.
                    item.Document += delegate(Object _s, CollectEventArgs _e) { content.curdoc = _e.Document; };
                    item.Document += OnDocument;
                    item.WriteErrorMessage += content.Log.WriteLine;
                    item.WriteErrorMessage += delegate(Object _s, CollectEventArgs _e)
                    {
                        LoggingService.Error(_e.Message);
                    };
                    // Builds a fixed test variable set: _if compares {$HOUR} with "0", and _if2,
                    // nested inside it, compares {$N_1} with {$N_2} and has its own Else. The
                    // NodeActive entries added below define the HOUR, NO_DAY, DAY and N_1 to N_4
                    // values these placeholders name.
                    If _if = new If();
                    Else _else = new Else();

                    _if.Operator = If.OP_EQUALS;
                    _if.Left = "{$HOUR}";
                    _if.Right = "0";
                    _else.Expression = "{$NO_DAY}";
					
					// Drops the rule's existing variables so that only the test set below is
					// present.
					item.Varialbles.Clear();

					If _if2 = new If();
					_if2.Operator = If.OP_EQUALS; // equals
					_if2.Left = "{$N_1}";
					_if2.Right = "{$N_2}";
					_if2.Expression = "{$N_3}";
					Else _else2 = new Else();
					_else2.Expression = "{$N_4}";
					
					_if2.Add(_else2);
					_if.Add(_if2);
					
					item.Varialbles.Clear();
					item.Varialbles.Add(_if);
					item.Varialbles.Add(_else);
					item.Varialbles.Add(_if2);
					
					
					NodeActive _active6 = new NodeActive();
					_active6.Name = "N_1";
					_active6.SetExpression("hello");
					item.Varialbles.Add(_active6);
					
					NodeActive _active7 = new NodeActive();
					_active7.Name = "N_2";
					_active7.SetExpression("love");
					item.Varialbles.Add(_active7);
					
					NodeActive _active8 = new NodeActive();
					_active8.Name = "N_3";
					_active8.SetExpression("equals");
					NodeActive _active9 = new NodeActive();
					_active9.Name = "N_4";
					_active9.SetExpression("not equals");
					item.Varialbles.Add(_active8);
					item.Varialbles.Add(_active9);

					NodeActive _active1 = new NodeActive();
					_active1.Name = "HOUR";
					_active1.SetExpression("0");
					item.Varialbles.Add(_active1);
					NodeActive _active2 = new NodeActive();
					_active2.Name = "NO_DAY";
					// NO_DAY refers to DAY, which is defined afterwards with the value "1".
					_active2.SetExpression("{*DAY*}");
					item.Varialbles.Add(_active2);
					
					NodeActive _active3 = new NodeActive();
					_active3.Name = "DAY";
					_active3.SetExpression("1");
					item.Varialbles.Add(_active3);
                    // Raises Document and WriteErrorMessage events synchronously. The node tree
                    // and the variable dump are logged only after the run.
                    item.CollectList();
					string debugNodeTree = item.DebugNodeTreeToString();
					if (debugNodeTree != null && debugNodeTree.Length > 0)
						LoggingService.Info(debugNodeTree);
					LoggingService.Info(item.DebugVarialblesToString());
				}
				
				}));

                // Incremented once per run, after the Invoke call returns.
                keywordcounter++;

		});
			collectorThread.Start();
			// Set right after the thread starts, before the run has finished.
			this.lblStatus.Text = "正在运行中...";
			ShowDraftCounter();

		}
		
		void btnStart_Click(object sender, EventArgs e)
		{
            this.StartToCollect();
		}
		
		void cbSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			foreach (ListViewItem li in this.lvDocumentList.Items)
				li.Checked = this.cbSelectAll.Checked;
		}
		
		void btnStop_Click(object sender, EventArgs e)
		{
			// Aborts only a live thread. The label reads as stopped either way.
			if (this.collectorThread != null && this.collectorThread.IsAlive)
				this.collectorThread.Abort();
			this.lblStatus.Text = "已停止";
		}
		
		void lvDocumentList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The row's tooltip holds the document URL set in OnDocument, and only the first
			// selected row is shown.
			if (this.lvDocumentList.SelectedItems.Count > 0)
				ShowDocument(new NewsDocument { Url = this.lvDocumentList.SelectedItems[0].ToolTipText });
		}
		
		void btnClear_Click(object sender, EventArgs e)
		{
		}
		
		void CollectorRunner_FormClosing(object sender, FormClosingEventArgs e)
		{
			
		}
		void txtKeywords_MouseEnter(object sender, EventArgs e)
		{
			// Gives the keyword box focus as soon as the pointer enters it.
			this.txtKeywords.Focus();
		}
		
		void btnHelp_Click(object sender, EventArgs e)
		{
			MessageBox.Show("测试当前网站唯一的列表规则：按规则的变量展开列表页地址，列出页面中匹配的文章链接；日志显示在右侧。", "采集测试");
		}
	}
}
