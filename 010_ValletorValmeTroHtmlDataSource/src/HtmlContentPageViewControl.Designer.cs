using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	partial class HtmlContentPageViewControl
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnExportPage = new System.Windows.Forms.Button();
			this.btnExportData = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.txtCookies = new System.Windows.Forms.TextBox();
			this.cbRecordHistroy = new System.Windows.Forms.CheckBox();
			this.txtSampleUrl = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnUrlTest = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAddUrl = new System.Windows.Forms.Button();
			this.lbUrls = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbEncoding = new System.Windows.Forms.ComboBox();
			this.tcModel = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.btnGetCookie = new System.Windows.Forms.Button();
			this.txtPageid = new System.Windows.Forms.TextBox();
			this.btnGetEncoding = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.rtxtSampleContent = new ICSharpCode.TextEditor.TextEditorControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.btnMergeBlock = new System.Windows.Forms.Button();
			this.btnCopyBlock = new System.Windows.Forms.Button();
			this.btnRenameBlock = new System.Windows.Forms.Button();
			this.btnDeleteBlock = new System.Windows.Forms.Button();
			this.btnAddBlock = new System.Windows.Forms.Button();
			this.tcBlocks = new System.Windows.Forms.TabControl();
			this.cmBlock = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.新建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.xml块ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.文本标记快ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.合并ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.label4 = new System.Windows.Forms.Label();
			this.txtUseragent = new System.Windows.Forms.TextBox();
			this.btnGetAgent = new System.Windows.Forms.Button();
			this.tcModel.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.cmBlock.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnExportPage
			// 
			this.btnExportPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnExportPage.Location = new System.Drawing.Point(163, 488);
			this.btnExportPage.Name = "btnExportPage";
			this.btnExportPage.Size = new System.Drawing.Size(75, 23);
			this.btnExportPage.TabIndex = 43;
			this.btnExportPage.Text = "导出模板";
			this.btnExportPage.UseVisualStyleBackColor = true;
			this.btnExportPage.Click += new System.EventHandler(this.btnExportPage_Click);
			// 
			// btnExportData
			// 
			this.btnExportData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnExportData.Location = new System.Drawing.Point(82, 488);
			this.btnExportData.Name = "btnExportData";
			this.btnExportData.Size = new System.Drawing.Size(75, 23);
			this.btnExportData.TabIndex = 42;
			this.btnExportData.Text = "导出数据";
			this.btnExportData.UseVisualStyleBackColor = true;
			this.btnExportData.Click += new System.EventHandler(this.btnExportData_Click);
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label7.Location = new System.Drawing.Point(25, 407);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(51, 10);
			this.label7.TabIndex = 41;
			this.label7.Text = "Cookie:";
			// 
			// txtCookies
			// 
			this.txtCookies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCookies.Location = new System.Drawing.Point(82, 404);
			this.txtCookies.Multiline = true;
			this.txtCookies.Name = "txtCookies";
			this.txtCookies.Size = new System.Drawing.Size(538, 49);
			this.txtCookies.TabIndex = 40;
			// 
			// cbRecordHistroy
			// 
			this.cbRecordHistroy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbRecordHistroy.Location = new System.Drawing.Point(487, 313);
			this.cbRecordHistroy.Name = "cbRecordHistroy";
			this.cbRecordHistroy.Size = new System.Drawing.Size(214, 24);
			this.cbRecordHistroy.TabIndex = 34;
			this.cbRecordHistroy.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.HtmlContentPageViewControl.checkbox1}";
			this.cbRecordHistroy.UseVisualStyleBackColor = true;
			// 
			// txtSampleUrl
			// 
			this.txtSampleUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSampleUrl.Location = new System.Drawing.Point(82, 350);
			this.txtSampleUrl.Name = "txtSampleUrl";
			this.txtSampleUrl.Size = new System.Drawing.Size(619, 21);
			this.txtSampleUrl.TabIndex = 33;
			this.txtSampleUrl.Text = "http://";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.Location = new System.Drawing.Point(8, 353);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 14);
			this.label3.TabIndex = 32;
			this.label3.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.HtmlContentPageViewControl.label2}";
			// 
			// btnUrlTest
			// 
			this.btnUrlTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnUrlTest.Location = new System.Drawing.Point(406, 313);
			this.btnUrlTest.Name = "btnUrlTest";
			this.btnUrlTest.Size = new System.Drawing.Size(75, 23);
			this.btnUrlTest.TabIndex = 29;
			this.btnUrlTest.Text = "${res:_ValmeTro.Dialog.Test}";
			this.btnUrlTest.UseVisualStyleBackColor = true;
			this.btnUrlTest.Click += new System.EventHandler(this.BtnUrlTestClick);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEdit.Location = new System.Drawing.Point(163, 313);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 28;
			this.btnEdit.Text = "${res:_ValmeTro.Dialog.Edit}";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.BtnEditClick);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemove.Location = new System.Drawing.Point(244, 313);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 27;
			this.btnRemove.Text = "${res:_ValmeTro.Dialog.Remove}";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnImport.Location = new System.Drawing.Point(325, 313);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(75, 23);
			this.btnImport.TabIndex = 26;
			this.btnImport.Text = "${res:_ValmeTro.Dialog.Import}";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.BtnImportClick);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 14);
			this.label1.TabIndex = 25;
			this.label1.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.HtmlContentPageViewControl.label1}";
			// 
			// btnAddUrl
			// 
			this.btnAddUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddUrl.Location = new System.Drawing.Point(82, 313);
			this.btnAddUrl.Name = "btnAddUrl";
			this.btnAddUrl.Size = new System.Drawing.Size(75, 23);
			this.btnAddUrl.TabIndex = 24;
			this.btnAddUrl.Text = "${res:_ValmeTro.Dialog.Add}";
			this.btnAddUrl.UseVisualStyleBackColor = true;
			this.btnAddUrl.Click += new System.EventHandler(this.BtnAddUrlClick);
			// 
			// lbUrls
			// 
			this.lbUrls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lbUrls.FormattingEnabled = true;
			this.lbUrls.ItemHeight = 12;
			this.lbUrls.Location = new System.Drawing.Point(82, 6);
			this.lbUrls.Name = "lbUrls";
			this.lbUrls.Size = new System.Drawing.Size(619, 292);
			this.lbUrls.TabIndex = 21;
			this.lbUrls.DoubleClick += new System.EventHandler(this.BtnEditClick);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.Location = new System.Drawing.Point(8, 381);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 14);
			this.label2.TabIndex = 23;
			this.label2.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.HtmlContentPageViewControl.label3}";
			// 
			// cbEncoding
			// 
			this.cbEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbEncoding.FormattingEnabled = true;
			this.cbEncoding.Location = new System.Drawing.Point(82, 377);
			this.cbEncoding.Name = "cbEncoding";
			this.cbEncoding.Size = new System.Drawing.Size(538, 20);
			this.cbEncoding.TabIndex = 22;
			// 
			// tcModel
			// 
			this.tcModel.Controls.Add(this.tabPage2);
			this.tcModel.Controls.Add(this.tabPage1);
			this.tcModel.Controls.Add(this.tabPage3);
			this.tcModel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcModel.Location = new System.Drawing.Point(0, 0);
			this.tcModel.Name = "tcModel";
			this.tcModel.SelectedIndex = 0;
			this.tcModel.Size = new System.Drawing.Size(726, 539);
			this.tcModel.TabIndex = 0;
			this.tcModel.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcModel_Selected);
			this.tcModel.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcModel_Deselecting);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.btnGetAgent);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Controls.Add(this.txtUseragent);
			this.tabPage2.Controls.Add(this.btnGetCookie);
			this.tabPage2.Controls.Add(this.txtPageid);
			this.tabPage2.Controls.Add(this.btnGetEncoding);
			this.tabPage2.Controls.Add(this.lbUrls);
			this.tabPage2.Controls.Add(this.btnExportPage);
			this.tabPage2.Controls.Add(this.cbEncoding);
			this.tabPage2.Controls.Add(this.btnExportData);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.btnAddUrl);
			this.tabPage2.Controls.Add(this.txtCookies);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Controls.Add(this.cbRecordHistroy);
			this.tabPage2.Controls.Add(this.btnImport);
			this.tabPage2.Controls.Add(this.txtSampleUrl);
			this.tabPage2.Controls.Add(this.btnRemove);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.btnEdit);
			this.tabPage2.Controls.Add(this.btnUrlTest);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(718, 514);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "页面基本配置";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// btnGetCookie
			// 
			this.btnGetCookie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGetCookie.Location = new System.Drawing.Point(626, 430);
			this.btnGetCookie.Name = "btnGetCookie";
			this.btnGetCookie.Size = new System.Drawing.Size(75, 23);
			this.btnGetCookie.TabIndex = 46;
			this.btnGetCookie.Text = "获取";
			this.btnGetCookie.UseVisualStyleBackColor = true;
			this.btnGetCookie.Click += new System.EventHandler(this.btnGetCookie_Click);
			// 
			// txtPageid
			// 
			this.txtPageid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtPageid.Location = new System.Drawing.Point(244, 488);
			this.txtPageid.Name = "txtPageid";
			this.txtPageid.Size = new System.Drawing.Size(302, 21);
			this.txtPageid.TabIndex = 45;
			// 
			// btnGetEncoding
			// 
			this.btnGetEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGetEncoding.Location = new System.Drawing.Point(626, 377);
			this.btnGetEncoding.Name = "btnGetEncoding";
			this.btnGetEncoding.Size = new System.Drawing.Size(75, 23);
			this.btnGetEncoding.TabIndex = 44;
			this.btnGetEncoding.Text = "获取";
			this.btnGetEncoding.UseVisualStyleBackColor = true;
			this.btnGetEncoding.Click += new System.EventHandler(this.btnGetEncoding_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.splitContainer2);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(718, 514);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "样板网页源码";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(3, 3);
			this.splitContainer2.Margin = new System.Windows.Forms.Padding(0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.btnRefresh);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.rtxtSampleContent);
			this.splitContainer2.Size = new System.Drawing.Size(712, 508);
			this.splitContainer2.SplitterDistance = 35;
			this.splitContainer2.SplitterWidth = 1;
			this.splitContainer2.TabIndex = 2;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(14, 3);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(171, 30);
			this.btnRefresh.TabIndex = 0;
			this.btnRefresh.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.HtmlContentPageViewControl.tp1.button1}";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.BtnRefreshClick);
			// 
			// rtxtSampleContent
			// 
			this.rtxtSampleContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.rtxtSampleContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtxtSampleContent.Location = new System.Drawing.Point(0, 0);
			this.rtxtSampleContent.Name = "rtxtSampleContent";
			this.rtxtSampleContent.ShowEOLMarkers = true;
			this.rtxtSampleContent.ShowSpaces = true;
			this.rtxtSampleContent.ShowTabs = true;
			this.rtxtSampleContent.ShowVRuler = true;
			this.rtxtSampleContent.Size = new System.Drawing.Size(712, 472);
			this.rtxtSampleContent.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.btnMergeBlock);
			this.tabPage3.Controls.Add(this.btnCopyBlock);
			this.tabPage3.Controls.Add(this.btnRenameBlock);
			this.tabPage3.Controls.Add(this.btnDeleteBlock);
			this.tabPage3.Controls.Add(this.btnAddBlock);
			this.tabPage3.Controls.Add(this.tcBlocks);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(718, 514);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "内容块定义";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// btnMergeBlock
			// 
			this.btnMergeBlock.Location = new System.Drawing.Point(331, 6);
			this.btnMergeBlock.Name = "btnMergeBlock";
			this.btnMergeBlock.Size = new System.Drawing.Size(75, 40);
			this.btnMergeBlock.TabIndex = 5;
			this.btnMergeBlock.Text = "合并规则";
			this.btnMergeBlock.UseVisualStyleBackColor = true;
			this.btnMergeBlock.Click += new System.EventHandler(this.BtnBlockMergeClick);
			// 
			// btnCopyBlock
			// 
			this.btnCopyBlock.Location = new System.Drawing.Point(250, 6);
			this.btnCopyBlock.Name = "btnCopyBlock";
			this.btnCopyBlock.Size = new System.Drawing.Size(75, 40);
			this.btnCopyBlock.TabIndex = 4;
			this.btnCopyBlock.Text = "复制";
			this.btnCopyBlock.UseVisualStyleBackColor = true;
			this.btnCopyBlock.Click += new System.EventHandler(this.BtnCopyBlockClick);
			// 
			// btnRenameBlock
			// 
			this.btnRenameBlock.Location = new System.Drawing.Point(169, 6);
			this.btnRenameBlock.Name = "btnRenameBlock";
			this.btnRenameBlock.Size = new System.Drawing.Size(75, 40);
			this.btnRenameBlock.TabIndex = 3;
			this.btnRenameBlock.Text = "改名";
			this.btnRenameBlock.UseVisualStyleBackColor = true;
			this.btnRenameBlock.Click += new System.EventHandler(this.RenameBlockClick);
			// 
			// btnDeleteBlock
			// 
			this.btnDeleteBlock.Location = new System.Drawing.Point(88, 6);
			this.btnDeleteBlock.Name = "btnDeleteBlock";
			this.btnDeleteBlock.Size = new System.Drawing.Size(75, 40);
			this.btnDeleteBlock.TabIndex = 2;
			this.btnDeleteBlock.Text = "删除";
			this.btnDeleteBlock.UseVisualStyleBackColor = true;
			this.btnDeleteBlock.Click += new System.EventHandler(this.RemoveBlockClick);
			// 
			// btnAddBlock
			// 
			this.btnAddBlock.Location = new System.Drawing.Point(6, 6);
			this.btnAddBlock.Name = "btnAddBlock";
			this.btnAddBlock.Size = new System.Drawing.Size(75, 40);
			this.btnAddBlock.TabIndex = 1;
			this.btnAddBlock.Text = "新建";
			this.btnAddBlock.UseVisualStyleBackColor = true;
			this.btnAddBlock.Click += new System.EventHandler(this.BtnAddXmlBlockClick);
			// 
			// tcBlocks
			// 
			this.tcBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tcBlocks.ContextMenuStrip = this.cmBlock;
			this.tcBlocks.Location = new System.Drawing.Point(6, 52);
			this.tcBlocks.Name = "tcBlocks";
			this.tcBlocks.SelectedIndex = 0;
			this.tcBlocks.Size = new System.Drawing.Size(706, 456);
			this.tcBlocks.TabIndex = 0;
			// 
			// cmBlock
			// 
			this.cmBlock.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建ToolStripMenuItem,
            this.复制ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.合并ToolStripMenuItem});
			this.cmBlock.Name = "contextMenuStrip1";
			this.cmBlock.Size = new System.Drawing.Size(281, 114);
			// 
			// 新建ToolStripMenuItem
			// 
			this.新建ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xml块ToolStripMenuItem,
            this.文本标记快ToolStripMenuItem});
			this.新建ToolStripMenuItem.Name = "新建ToolStripMenuItem";
			this.新建ToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.新建ToolStripMenuItem.Text = "${res:_ValmeTro.Dialog.New}";
			// 
			// xml块ToolStripMenuItem
			// 
			this.xml块ToolStripMenuItem.Name = "xml块ToolStripMenuItem";
			this.xml块ToolStripMenuItem.Size = new System.Drawing.Size(532, 22);
			this.xml块ToolStripMenuItem.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.HtmlContentPageViewControl.menu.1}";
			this.xml块ToolStripMenuItem.Click += new System.EventHandler(this.BtnAddXmlBlockClick);
			// 
			// 文本标记快ToolStripMenuItem
			// 
			this.文本标记快ToolStripMenuItem.Name = "文本标记快ToolStripMenuItem";
			this.文本标记快ToolStripMenuItem.Size = new System.Drawing.Size(532, 22);
			this.文本标记快ToolStripMenuItem.Text = "${res:_ValmeTro.Dialog.HtmlDataSource.HtmlContentPageViewControl.menu.2}";
			this.文本标记快ToolStripMenuItem.Click += new System.EventHandler(this.BtnAddTagBlockClick);
			// 
			// 复制ToolStripMenuItem
			// 
			this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
			this.复制ToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.复制ToolStripMenuItem.Text = "${res:_ValmeTro.Dialog.Copy}";
			this.复制ToolStripMenuItem.Click += new System.EventHandler(this.BtnCopyBlockClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(280, 22);
			this.toolStripMenuItem1.Text = "${res:_ValmeTro.Dialog.Remove}";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.RemoveBlockClick);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(280, 22);
			this.toolStripMenuItem2.Text = "${res:_ValmeTro.Dialog.Rename}";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.RenameBlockClick);
			// 
			// 合并ToolStripMenuItem
			// 
			this.合并ToolStripMenuItem.Name = "合并ToolStripMenuItem";
			this.合并ToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.合并ToolStripMenuItem.Text = "${res:_ValmeTro.Dialog.Merge}";
			this.合并ToolStripMenuItem.Click += new System.EventHandler(this.BtnBlockMergeClick);
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label4.Location = new System.Drawing.Point(2, 462);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 10);
			this.label4.TabIndex = 48;
			this.label4.Text = "User-Agent:";
			// 
			// txtUseragent
			// 
			this.txtUseragent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtUseragent.Location = new System.Drawing.Point(82, 459);
			this.txtUseragent.Multiline = true;
			this.txtUseragent.Name = "txtUseragent";
			this.txtUseragent.Size = new System.Drawing.Size(538, 23);
			this.txtUseragent.TabIndex = 47;
			// 
			// btnGetAgent
			// 
			this.btnGetAgent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGetAgent.Location = new System.Drawing.Point(626, 459);
			this.btnGetAgent.Name = "btnGetAgent";
			this.btnGetAgent.Size = new System.Drawing.Size(75, 23);
			this.btnGetAgent.TabIndex = 49;
			this.btnGetAgent.Text = "获取";
			this.btnGetAgent.UseVisualStyleBackColor = true;
			this.btnGetAgent.Click += new System.EventHandler(this.btnGetAgent_Click);
			// 
			// HtmlContentPageViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tcModel);
			this.Name = "HtmlContentPageViewControl";
			this.Size = new System.Drawing.Size(726, 539);
			this.tcModel.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.cmBlock.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.TextBox txtCookies;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
		private System.Windows.Forms.CheckBox cbRecordHistroy;
		private System.Windows.Forms.ToolStripMenuItem 合并ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 文本标记快ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem xml块ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 新建ToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip cmBlock;
		private ICSharpCode.TextEditor.TextEditorControl rtxtSampleContent;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TextBox txtSampleUrl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.TabControl tcModel;
		private System.Windows.Forms.ComboBox cbEncoding;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lbUrls;
		private System.Windows.Forms.Button btnAddUrl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnUrlTest;
		private System.Windows.Forms.Button btnExportData;
		private System.Windows.Forms.Button btnExportPage;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Button btnGetEncoding;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button btnRenameBlock;
		private System.Windows.Forms.Button btnDeleteBlock;
		private System.Windows.Forms.Button btnAddBlock;
		private System.Windows.Forms.TabControl tcBlocks;
		private System.Windows.Forms.Button btnMergeBlock;
		private System.Windows.Forms.Button btnCopyBlock;
		private System.Windows.Forms.TextBox txtPageid;
		private System.Windows.Forms.Button btnGetCookie;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtUseragent;
		private System.Windows.Forms.Button btnGetAgent;
	}
}
