using System;
using System.Drawing;
using System.Windows.Forms;
using Valletor.ValmeTro.SmartCollector.Properties;

namespace Valletor.ValmeTro.SmartCollector
{
	partial class DraftViewControl
	{
		private ToolStrip toolStrip;
		private ToolStripButton btnStart;
		private ToolStripButton btnStop;
		private ToolStripButton btnPublish;
		private ToolStripButton btnOrder;
		private ToolStripButton btnAdd;
		private ToolStripButton btnEdit;
		private ToolStripButton btnSaveKeywords;
		private ToolStripButton btnOpenHomepage;
		private ToolStripButton btnOpenAdminPage;
		private ToolStripButton tbtnSetup;
		private ToolStripTextBox txtCustomArticleUrl;
		private ToolStripButton tbtnCollectCustom;
		private SplitContainer splitContainer;
		private TextBox txtKeywords;
		private ListView lvKeywords;
		private CheckBox cbSelectAll;
		private ListView lvDocumentList;
		private WebBrowser webBrowser;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel lblDraftCounter;
		private ToolStripStatusLabel lblCount;
		private ContextMenuStrip contextMenuStrip1;
		private ContextMenuStrip contextMenuStrip2;
		private ContextMenuStrip cmsKeywords;

		private void InitializeComponent()
		{
			toolStrip = new ToolStrip();
			btnStart = new ToolStripButton("采集", Resources.draft_collect) { Name = "btnStart" };
			btnStop = new ToolStripButton("停止", Resources.draft_stop) { Name = "btnStop" };
			btnPublish = new ToolStripButton("发布", Resources.draft_publish) { Name = "btnPublish" };
			btnOrder = new ToolStripButton("重排", Resources.draft_sort) { Name = "btnOrder" };
			btnAdd = new ToolStripButton("写文章", Resources.draft_add) { Name = "btnAdd" };
			btnEdit = new ToolStripButton("编辑", Resources.draft_edit) { Name = "btnEdit" };
			btnSaveKeywords = new ToolStripButton("保存关键词", Resources.draft_savekeyword) { Name = "btnSaveKeywords" };
			btnOpenHomepage = new ToolStripButton("网站首页", Resources.draft_home) { Name = "btnOpenHomepage" };
			btnOpenAdminPage = new ToolStripButton("网站后台", Resources.draft_admin) { Name = "btnOpenAdminPage" };
			tbtnSetup = new ToolStripButton("设置", Resources.setup) { Name = "tbtnSetup" };
			txtCustomArticleUrl = new ToolStripTextBox { Name = "txtCustomArticleUrl", Width = 200, ToolTipText = "文章地址" };
			tbtnCollectCustom = new ToolStripButton("采集此文章", Resources.draft_man) { Name = "tbtnCollectCustom" };
			splitContainer = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 300 };
			txtKeywords = new TextBox { Name = "txtKeywords", Multiline = true, Dock = DockStyle.Top, Height = 80, ScrollBars = ScrollBars.Vertical };
			lvKeywords = new ListView { Name = "lvKeywords", Dock = DockStyle.Top, Height = 120, View = View.Details, FullRowSelect = true, HideSelection = false };
			cbSelectAll = new CheckBox { Name = "cbSelectAll", Text = "全选", Dock = DockStyle.Top };
			lvDocumentList = new ListView { Name = "lvDocumentList", Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true, HideSelection = false };
			webBrowser = new WebBrowser { Name = "webBrowser", Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
			statusStrip = new StatusStrip();
			lblDraftCounter = new ToolStripStatusLabel { Name = "lblDraftCounter" };
			lblCount = new ToolStripStatusLabel { Name = "lblCount" };
			contextMenuStrip1 = new ContextMenuStrip();
			contextMenuStrip2 = new ContextMenuStrip();
			cmsKeywords = new ContextMenuStrip();

			toolStrip.Items.AddRange(new ToolStripItem[] { btnStart, btnStop, btnPublish, btnOrder, new ToolStripSeparator(), btnAdd, btnEdit, btnSaveKeywords, new ToolStripSeparator(), btnOpenHomepage, btnOpenAdminPage, tbtnSetup, new ToolStripSeparator(), txtCustomArticleUrl, tbtnCollectCustom });
			btnStart.Click += btnStart_Click;
			btnStop.Click += btnStop_Click;
			btnPublish.Click += btnPublish_Click;
			btnOrder.Click += btnOrder_Click;
			btnAdd.Click += btnAdd_Click;
			btnEdit.Click += btnEdit_Click;
			btnSaveKeywords.Click += btnSaveKeywords_Click;
			btnOpenHomepage.Click += btnOpenHomepage_Click;
			btnOpenAdminPage.Click += btnOpenAdminPage_Click;
			tbtnSetup.Click += tbtnSetup_Click;
			tbtnCollectCustom.Click += tbtnCollectCustom_Click;

			lvKeywords.Columns.Add("关键词", 150);
			lvKeywords.Columns.Add("采集数", 80);
			lvKeywords.ContextMenuStrip = cmsKeywords;
			cmsKeywords.Items.Add("打开采集来源", null, miOpenSourceurl_Click);
			cmsKeywords.Items.Add("采集来源内容过滤", null, 采集来源内容过滤ToolStripMenuItem_Click);
			cmsKeywords.Items.Add("查看失败原因", Resources.info, 查看失败原因ToolStripMenuItem_Click);

			lvDocumentList.Columns.Add("标题", 160);
			lvDocumentList.Columns.Add("地址", 100);
			lvDocumentList.Columns.Add("时间", 120);
			lvDocumentList.Columns.Add("状态", 60);
			lvDocumentList.SelectedIndexChanged += lvDocumentList_SelectedIndexChanged;
			lvDocumentList.MouseUp += lvDocumentList_MouseUp;
			cbSelectAll.CheckedChanged += cbSelectAll_CheckedChanged;
			contextMenuStrip1.Items.Add("编辑文章", Resources.draft_edit, btnEdit_Click);
			contextMenuStrip1.Items.Add("删除文章", Resources.draft_delete, delegate { DeleteDraft(null); });
			contextMenuStrip2.Items.Add("删除", Resources.draft_delete, delegate { DeleteDraft(null); });

			splitContainer.Panel1.Controls.Add(lvDocumentList);
			splitContainer.Panel1.Controls.Add(cbSelectAll);
			splitContainer.Panel1.Controls.Add(lvKeywords);
			splitContainer.Panel1.Controls.Add(txtKeywords);
			splitContainer.Panel2.Controls.Add(webBrowser);
			statusStrip.Items.AddRange(new ToolStripItem[] { lblDraftCounter, lblCount });

			Controls.Add(splitContainer);
			Controls.Add(toolStrip);
			Controls.Add(statusStrip);
			Name = "DraftViewControl";
			Size = new Size(900, 600);
		}
	}
}
