/*
 * Shows keywords in a checkable list view whose five columns hold Baidu and Google figures, and
 * queries new keywords on a background thread. The constructor builds the toolbar and keyword
 * combo, and on Load calls DoGetKeyword, which tags untagged rows and hands them to
 * ProcessKeywords through pendingList. That worker merges them with the typed lines and the combo
 * choice and skips words already in currentList. It calls Query on each new entry and publishes
 * the result through ShowList, which marshals back to the UI thread. Column clicks re-sort
 * currentList, and the add button writes keywords straight into the dict table.
 */
namespace Valletor.ValmeTro.SmartCollector
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Diagnostics;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;
	using System.Web;
	using System.Collections.Generic;
	
	using ICSharpCode.Core;
	

	using System.Reflection;

	public class KeywordsViewControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Sorts by the one field chosen at construction: the keyword column in reverse text order,
		/// the four numeric columns ascending.
		/// </summary>
		public class CompareKeyword: System.Collections.Generic.Comparer<KeywordInfo> 
		{
			private OrderField field;
			public CompareKeyword (OrderField f)
			{
				this.field = f;
			}
			/// <returns>
			/// -1 means x is small to y
			/// 0 means x is equal to y
			/// 1 means x is big to y
			/// </returns>
			public override int Compare (KeywordInfo x, KeywordInfo y) 
			{
				switch (field)
				{
					case OrderField.关键词:
						// The sign of CompareTo is flipped, so comparing "a" with "b" gives a
						// positive result and "b" sorts first.
						return x.Keyword.CompareTo(y.Keyword) *-1;
					
					case OrderField.百度指数:
						return x.BaiduIndex.CompareTo(y.BaiduIndex);
					
					case OrderField.谷歌指数:
						return x.GCount.CompareTo(y.GCount);

					case OrderField.谷歌定价:
						return x.MaxPrice.CompareTo(y.MaxPrice);

					case OrderField.广告热度:
						return x.AdBiddingRatio.CompareTo(y.AdBiddingRatio);
				}
				// Values outside the enum, such as a column index of 5 or more, make every pair
				// compare as equal.
				return 0;
			}
		}

		/// <summary>
		/// Member order matches the column order, so lvKeywords_ColumnClick casts the clicked
		/// column index directly; for example, column 2 gives 谷歌指数.
		/// </summary>
		public enum OrderField
		{
			关键词,
			百度指数,			
			谷歌指数,
			谷歌定价,
			广告热度
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvKeyword;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TextBox txtKeywords;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.CheckBox cbSelectAll;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel pnlWaiting;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnAddKeywords;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripItem filterItem;
		private System.Windows.Forms.ToolStripLabel lblRightInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel lblKeyword;
		private System.Windows.Forms.ToolStripComboBox txtKeyword;
		private System.Windows.Forms.ToolStripButton btnQuery;
		
		/// <summary>
		/// Worker running ProcessKeywords. DoGetKeyword replaces it, and ApplicationExit aborts it
		/// while it is alive.
		/// </summary>
		Thread keywordThread;

        /// <summary>
        /// 当前列表
        /// </summary>
        List<KeywordInfo> currentList;
        /// <summary>
        /// Entries that DoGetKeyword has just attached to untagged rows, handed to the next worker
        /// run.
        /// </summary>
        List<KeywordInfo> pendingList;

        /// <summary>
        /// 标识当前的线程是否可以接受关键词项
        /// </summary>
        bool canGetKeywords = true;

		/// <summary>
		/// Supplies SaveToPath, the keyword list and the project browser whose language drives the
		/// toolbar text.
		/// </summary>
		KeywordsContent content;
		KeywordsViewContent viewContent; 

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The toolbar gets only a separator here; BuildToolbar clears it and adds the real items.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lvKeyword = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.txtKeywords = new System.Windows.Forms.TextBox();
			this.btnAddKeywords = new System.Windows.Forms.Button();
			this.cbSelectAll = new System.Windows.Forms.CheckBox();
			this.lblCount = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlWaiting = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.pnlWaiting.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvKeyword
			// 
			this.lvKeyword.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvKeyword.CheckBoxes = true;
			this.lvKeyword.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5});
			this.lvKeyword.FullRowSelect = true;
			this.lvKeyword.Location = new System.Drawing.Point(3, 28);
			this.lvKeyword.Name = "lvKeyword";
			this.lvKeyword.Size = new System.Drawing.Size(574, 392);
			this.lvKeyword.SmallImageList = this.imageList1;
			this.lvKeyword.TabIndex = 0;
			this.lvKeyword.UseCompatibleStateImageBehavior = false;
			this.lvKeyword.View = System.Windows.Forms.View.Details;
			this.lvKeyword.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvKeywords_ColumnClick);
			this.lvKeyword.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvKeywords_ItemChecked);
			this.lvKeyword.SelectedIndexChanged += new System.EventHandler(this.lvKeyword_SelectedIndexChanged);
			this.lvKeyword.DoubleClick += new System.EventHandler(this.lvKeyword_DoubleClick);
			this.lvKeyword.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvKeywords_MouseUp);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "关键词";
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "百度指数";
			this.columnHeader2.Width = 90;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "谷歌指数";
			this.columnHeader3.Width = 90;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "谷歌定价";
			this.columnHeader4.Width = 90;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "广告热度";
			this.columnHeader5.Width = 90;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.txtKeywords);
			this.splitContainer1.Panel1.Controls.Add(this.btnAddKeywords);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.pnlWaiting);
			this.splitContainer1.Panel2.Controls.Add(this.lblCount);
			this.splitContainer1.Panel2.Controls.Add(this.cbSelectAll);
			this.splitContainer1.Panel2.Controls.Add(this.lvKeyword);
			this.splitContainer1.Size = new System.Drawing.Size(800, 423);
			this.splitContainer1.SplitterDistance = 216;
			this.splitContainer1.TabIndex = 1;
			// 
			// txtKeywords
			// 
			this.txtKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtKeywords.Location = new System.Drawing.Point(3, 3);
			this.txtKeywords.Multiline = true;
			this.txtKeywords.Name = "txtKeywords";
			this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKeywords.Size = new System.Drawing.Size(210, 384);
			this.txtKeywords.TabIndex = 0;
			// 
			// btnAddKeywords
			// 
			this.btnAddKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddKeywords.Location = new System.Drawing.Point(118, 393);
			this.btnAddKeywords.Name = "btnAddKeywords";
			this.btnAddKeywords.Size = new System.Drawing.Size(95, 23);
			this.btnAddKeywords.TabIndex = 1;
			this.btnAddKeywords.Text = "添加关键词";
			this.btnAddKeywords.UseVisualStyleBackColor = true;
			this.btnAddKeywords.Click += new System.EventHandler(this.btnAddKeywords_Click);
			// 
			// cbSelectAll
			// 
			this.cbSelectAll.AutoSize = true;
			this.cbSelectAll.Location = new System.Drawing.Point(3, 6);
			this.cbSelectAll.Name = "cbSelectAll";
			this.cbSelectAll.Size = new System.Drawing.Size(48, 16);
			this.cbSelectAll.TabIndex = 1;
			this.cbSelectAll.Text = "全选";
			this.cbSelectAll.UseVisualStyleBackColor = true;
			this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
			// 
			// lblCount
			// 
			this.lblCount.AutoSize = true;
			this.lblCount.Location = new System.Drawing.Point(70, 8);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(0, 12);
			this.lblCount.TabIndex = 2;
			// 
			// pnlWaiting
			// 
			this.pnlWaiting.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pnlWaiting.Controls.Add(this.label1);
			this.pnlWaiting.Location = new System.Drawing.Point(190, 190);
			this.pnlWaiting.Name = "pnlWaiting";
			this.pnlWaiting.Size = new System.Drawing.Size(200, 40);
			this.pnlWaiting.TabIndex = 3;
			this.pnlWaiting.Visible = false;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "正在处理，请稍候...";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSeparator1});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(800, 25);
			this.toolStrip.TabIndex = 0;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// KeywordsViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip);
			this.Name = "KeywordsViewControl";
			this.Size = new System.Drawing.Size(800, 448);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.pnlWaiting.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
#region 固定方法
        /// <summary>
        /// Both fields are set first because BuildToolbar and BindKeywords read them.
        /// InitializeComponent must come before DelayLoad, which fills controls that
        /// InitializeComponent creates.
        /// </summary>
        public KeywordsViewControl(KeywordsContent content, KeywordsViewContent viewContent)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			this.viewContent = viewContent;
			this.content = content;
            InitializeComponent();
            // Lets a worker that is still alive be aborted when the application shuts down.
            Application.ApplicationExit += Application_ApplicationExit;
            DelayLoad(null);
        }

		void Application_ApplicationExit(object sender, EventArgs e)
		{
			if (keywordThread != null && keywordThread.IsAlive)
				keywordThread.Abort();
		}

        /// <summary>
        /// 延迟加载
        /// </summary>
        private void DelayLoad(object o)
        {
            // Must run before BindKeywords, which fills txtKeyword, the combo created in
            // BuildToolbar.
            BuildToolbar();

            // The translator is loaded only when no trans.cfg exists under SaveToPath.
            if (System.IO.File.Exists(Path.Combine(content.SaveToPath, "trans.cfg")) == false)
                content.ProjectBrowser.LoadTranslator();
            BindKeywords ();
            // 处理关键词 once the list has its window, so the worker's ShowList goes through Invoke
            Load += delegate { DoGetKeyword(); };
        }

		private void DoGetKeyword()
		{
            // A previous worker is aborted only when its state is exactly Running; any other
            // state, such as WaitSleepJoin, leaves it untouched.
            if (keywordThread != null)
            {
                if (keywordThread.ThreadState == System.Threading.ThreadState.Running)
                    keywordThread.Abort();
            }
            // Any exception from the row scan or the thread start is swallowed without notice.
            try
            {
			lblCount.Text = "";
			List<KeywordInfo> list = new List<KeywordInfo> ();
			foreach (ListViewItem li in lvKeyword.Items)
			{
			    KeywordInfo info;
			    // Tagged rows get their attribute sub-items refreshed. Untagged rows get a fresh
			    // KeywordInfo, which joins the pending list for querying.
			    if (li.Tag != null)
			    {
			        info = li.Tag as KeywordInfo;
			        foreach (var kv in info.Attributes)
			        {
                        // Sub-items are keyed by attribute name and created the first time a name
                        // appears, so later passes only overwrite their text and colour.
                        if (li.SubItems.ContainsKey(kv.Key) == false)
                            li.SubItems.Add(new ListViewItem.ListViewSubItem(li, "") { Name = kv.Key });
                        li.SubItems[kv.Key].Text = kv.Value;
                        li.SubItems[kv.Key].BackColor = info.Color;
			        }
			    }
			    else
			    {
			        info = new KeywordInfo ();
			        info.Keyword = li.Text;
			        li.Tag = info;
			        list.Add(info);
			    }
			    
			}
			
            // Set before Start so that the new thread reads this batch.
            pendingList = list;
            keywordThread = new Thread(ProcessKeywords);
            keywordThread.Start();
            }
            catch {}
		}
#endregion
        #region 显示主题
		void BuildToolbar()
		{
			// Re-enters itself on the toolbar's thread when called from another thread.
			if (toolStrip.InvokeRequired)
			{
				toolStrip.Invoke(new MethodInvoker(BuildToolbar));
				return;
			}
            // Clearing first lets this method run again without duplicate items; every item and
            // its Click handler are created anew on each call.
            toolStrip.Items.Clear();
            
            viewContent.TopSharedControl.TopToolBar.FixToolStrip(toolStrip);


            lblKeyword = new ToolStripLabel();
            lblKeyword.Text = "关键词:";
            
            txtKeyword = new ToolStripComboBox();

            
            btnQuery = new ToolStripButton();
            // The icon is taken by position from the shared icon list.
            btnQuery.Image = global::Valletor.ValmeTro.SmartCollector.IconBarResourceService.icons.Images[4];
            btnQuery.ImageTransparentColor = Color.Magenta;
            btnQuery.Text = "查询";

            // Add toolstrip items
            toolStrip.Items.AddRange(new ToolStripItem[] { lblKeyword, txtKeyword, btnQuery, new ToolStripSeparator() });

			Language l = content.ProjectBrowser.currentProjectHandler.Language;
			// The section name is looked up first, then used as the context for each label's key.
			String keywordsViewTrans = l.GetActiveTranslation("KeywordsView");

			//--前端关键词
            this.lblRightInfo = new System.Windows.Forms.ToolStripLabel();
            lblRightInfo.Text = l.GetActiveTranslation(keywordsViewTrans, "frontlabel");
            // 
            // menuItem1
            // 
			this.filterItem = new Valletor.ValmeTro.SmartCollector.ScToolbarTextItem();
            filterItem.Text = l.GetActiveTranslation(keywordsViewTrans, "Resource", "filter");
            filterItem.Click += new System.EventHandler(this.filterItem_Click);

            // Add toolstrip items
            toolStrip.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), lblRightInfo, filterItem});


            // Bind events
            btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
		}
        /// <summary>
        /// 按关键词显示所有关联词的信息
        /// </summary>
        private void BindKeywords()
        {
            // Uses the same marshalling as BuildToolbar, and a failed Invoke is ignored.
            if (txtKeyword.ComboBox.InvokeRequired)
            {
                try
                {
                    txtKeyword.ComboBox.Invoke(new MethodInvoker(BindKeywords));
                }
                catch { }
                return;
            }

            txtKeyword.Items.Clear();
            // Slot 0 is the translated "select all" entry; ProcessKeywords treats index 0 as every
            // keyword in content.Keywords.
            txtKeyword.Items.Add(content.ProjectBrowser.currentProjectHandler.Language.GetActiveTranslation("Misc", "selectall"));

            foreach (String s in content.Keywords)
            {
                txtKeyword.Items.Add(s);
            }

            // Defaults the combo to that all-keywords entry.
            txtKeyword.ComboBox.SelectedIndex = 0;
        }
        #endregion 

        void btnQuery_Click(object sender, EventArgs e)
        {
			DoGetKeyword ();
        }
		
        /// <summary>
        /// 显示在显示控件里面
        /// </summary>
        /// <param name="klist"></param>
		public void ShowList(List<KeywordInfo> klist, CompareKeyword ck)
		{
			if (lvKeyword.InvokeRequired)
			{
                try
                {
				    lvKeyword.Invoke(new MethodInvoker(delegate{ShowList(klist, ck);}));
                }
                catch{}
				return;
			}
			lvKeyword.BeginUpdate();
			if (klist != null)
			{
				lvKeyword.Items.Clear();

				// Sorts klist in place, so a column click reorders currentList itself.
				if (ck != null)
					klist.Sort(ck);

				foreach (KeywordInfo info in klist)
				{
					ListViewItem li;
					// The query is deferred and runs at Count(), after the Clear and after the new
					// row is added without a Tag, so it only sees earlier rows from this call. As
					// a result, a keyword repeated in klist yields a checked row that shares the
					// first occurrence's KeywordInfo.
					var finds = from ListViewItem item in lvKeyword.Items
					            let found = item.Tag as KeywordInfo
					            where found != null && found.Keyword == info.Keyword
					            select found;
					
					li = lvKeyword.Items.Add(info.Keyword, info.Keyword,0);
					if (finds.Count() > 0)
					{
						li.Checked = true;
					    li.Tag = finds.First();
					}
					else
					    li.Tag = info;
					foreach (var kv in info.Attributes)
					{
					    if (li.SubItems.ContainsKey(kv.Key) == false)
                            li.SubItems.Add(new ListViewItem.ListViewSubItem(li, "") { Name = kv.Key });
					    li.SubItems[kv.Key].Text = kv.Value;
					    li.SubItems[kv.Key].BackColor = info.Color;
					}
				}
			}
			else 
				lvKeyword.Items.Clear();

			lvKeyword.EndUpdate();
		}

		void filterItem_Click (object sender, EventArgs e)
		{
			btnQuery_Click(sender, e);
		}
		
		/// <summary>
		/// The column index becomes the sort field. Before the first worker run finishes,
		/// currentList is null, and ShowList handles that by clearing the view.
		/// </summary>
		void lvKeywords_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			KeywordsViewControl.CompareKeyword ck = 
				new KeywordsViewControl.CompareKeyword((KeywordsViewControl.OrderField)e.Column);
			
			ShowList (currentList,ck);
		}
		
		/// <summary>
		/// Clearing the box unchecks all rows only when every row was already checked; if any row
		/// was unchecked, every row is checked instead. Each change to Checked raises
		/// lvKeywords_ItemChecked for that row.
		/// </summary>
		void cbSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			bool check = cbSelectAll.Checked;
			if (check == false)
			{
				foreach (ListViewItem li in lvKeyword.Items)
				{
					if (li.Checked == false)
					{
						check = true;
						break;
					}
				}
			}
			foreach (ListViewItem li in lvKeyword.Items)
				li.Checked = check;
		}
		
		void lvKeywords_MouseUp(object sender, MouseEventArgs e)
		{
			foreach (ColumnHeader li in lvKeyword.Columns)
			{
				if (lvKeyword.Items.Count > 0 && lvKeyword.SmallImageList.Images.ContainsKey("G0"))
				{
				float isize = lvKeyword.SmallImageList.Images["G0"].Size.Width * 1.2f ;
				}
			}
		}
		
		/// <summary>
		/// Unchecking a row clears the box with its handler detached, so cbSelectAll_CheckedChanged
		/// does not rewrite every row. Checking a row ticks the box once no row is left unchecked.
		/// </summary>
		void lvKeywords_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (e.Item.Checked == false)
			{
				cbSelectAll.CheckedChanged -= this.cbSelectAll_CheckedChanged;
				cbSelectAll.Checked = false;
				cbSelectAll.CheckedChanged += this.cbSelectAll_CheckedChanged;
				return;
			}
			bool check = true;
			foreach (ListViewItem li in lvKeyword.Items)
			{
				if (li.Checked == false)
				{
					check = false;
					break;
				}
			}
			cbSelectAll.Checked = check;
		}

        #region GoogleKeyword

        /// <summary>
        /// Runs on keywordThread. Example: with "a" in currentList, typed lines "a", " b " and "",
        /// and the combo on "c", the new entries are the pending ones plus "b" and "c"; "a" is
        /// skipped and the blank line is dropped.
        /// </summary>
        private void ProcessKeywords()
        {
            // 新加入列表的词，加上工具栏所选的词（第一项为词库中全部）与左侧输入的词
            List<KeywordInfo> list = pendingList ?? new List<KeywordInfo>();
            List<string> words = new List<string>(txtKeywords.Lines);
            if (txtKeyword.SelectedIndex == 0)
                words.AddRange(content.Keywords);
            else
                words.Add(txtKeyword.Text);
            // A copy, so the list already shown stays unchanged while querying. The merged list
            // replaces currentList only after every Query returns.
            List<KeywordInfo> known = new List<KeywordInfo>(currentList ?? new List<KeywordInfo>());
            foreach (string word in words)
            {
                string k = word.Trim();
                if (k.Length > 0 && !list.Exists(i => i.Keyword == k) && !known.Exists(i => i.Keyword == k))
                    list.Add(new KeywordInfo { Keyword = k });
            }
            // Queries run one after another on this thread, so the view updates only after the
            // last one finishes.
            foreach (KeywordInfo info in list)
                info.Query();
            known.AddRange(list);
            currentList = known;
            // No comparer is passed, so the merged order is kept: known entries first, then the
            // new ones.
            ShowList(currentList, null);
        }
        #endregion
		/// <summary>
		/// Hands the first selected row's KeywordInfo to the search view and brings that view's
		/// window to the front.
		/// </summary>
		void lvKeyword_DoubleClick(object sender, EventArgs e)
		{
			if (lvKeyword.SelectedItems.Count == 0)
				return;
			KeywordInfo k = lvKeyword.SelectedItems[0].Tag as KeywordInfo;
			
			DmozSearchViewControl.AddKeyword (k);
			DmozSearchViewControl.Current.WorkbenchWindow.SelectWindow();
		}
		
		void lvKeyword_SelectedIndexChanged(object sender, EventArgs e)
		{
			
		}

        private void btnAddKeywords_Click(object sender, EventArgs e)
        {
            AddKeywordsDialog frm = new AddKeywordsDialog();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.txtKeyword.Text.Trim().Length > 0)
                {
                    // Fractions of a second are dropped. Example with validDays 7: a pick ten days
                    // old becomes the moment seven days ago, while a pick two days old is replaced
                    // by the current time.
                    DateTime f = frm.lastPick.Value;
                    DateTime d = new DateTime(f.Year, f.Month, f.Day, f.Hour, f.Minute, f.Second);
                    DateTime stopdate = DateTime.Now.AddDays(-Math.Abs(frm.validDays));
                    if (d < stopdate)
                        d = stopdate;
                    else
                    {
                        d = DateTime.Now;
                    }

                    // Sqlite 要求日期以UTC格式保存
                    d = d.ToUniversalTime();


                    // Each line becomes one keyword, and a literal '|' inside a line splits it as
                    // well.
                    String keywords = frm.txtKeyword.Text.Replace("\r", "").Replace("\n", "|");
                    String[] kArr = keywords.Split('|');
                    foreach (String k in kArr)
                    {
                        // Single quotes are doubled inside the SQL literal. hot is set to 1,
                        // addtime to the current UTC time and lastpick to the clamped date.
                        String sql = String.Format("insert into dict(hot,k,addtime,lastpick) values(1,'{0}','{1}','{2}')"
                            , k.Replace("'", "''")
                            , DateTime.UtcNow
                            , d
                            );
                        DataDictFactory.Current.ExecuteNonQuery(sql);
                    }
                }

            }
        }
    }
}
