/*
 * Lets the user pick up to ten comparison sites from a checkable tree of configured site groups, a
 * keyword's ranking list, or a favorites list fetched from a web service, and returns the picks
 * through SelectedSites. Ten read-only text boxes act as slots: a box's Tag holds the chosen
 * SiteInfo, or null when the slot is free, and every add, remove and lookup goes through
 * siteboxlist. The load handler fills that list before calling ShowSites, which rebuilds the tree
 * without the sites already held in a slot. Checking a site fills the first free slot; unchecking
 * it clears the slot and rebuilds the tree.
 */
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	public class SelectPKSiteForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{
		private System.ComponentModel.IContainer components;

		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;

		private TreeView tvGroup;

		private TextBox txtSite2;

		private Label label1;

		private Label label2;

		private TextBox txtSite1;

		private Label label3;

		private TextBox txtSite3;

		private Label label4;

		private TextBox txtSite6;

		private Label label5;

		private TextBox txtSite5;

		private Label label6;

		private TextBox txtSite4;

		private Label label7;

		private TextBox txtSite9;

		private Label label8;

		private TextBox txtSite8;

		private Label label9;

		private TextBox txtSite7;

		private TextBox textBox10;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private ListView lvRankSites;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private Label label17;

		private ButtonWithStyle buttonWithStyle1;

		private Label label16;

		private ColumnHeader columnHeader3;

		private Label label10;

		private TextBox txtSite10;

		private RadioButton rbRank100;

		private RadioButton rbRank50;

		private RadioButton rbRank30;

		private RadioButton rbRank10;

		private ComboBox cbKeywords;

		private ButtonWithStyle btnOK;

		private Label label11;

		private CheckBox cbSelectAll;

		/// <summary>
		/// Slot list filled in SelectPKSiteForm_Load, txtSite1 through txtSite10 in that order, so
		/// its Count is 10 after load and 0 before.
		/// </summary>
		private List<TextBox> siteboxlist = new List<TextBox>();

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the two tabs. btnOK is the AcceptButton, so Enter closes the dialog with OK, and
		/// the form has no control box and stays on top.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cbSelectAll = new System.Windows.Forms.CheckBox();
			this.tvGroup = new System.Windows.Forms.TreeView();
			this.txtSite2 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSite1 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSite3 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSite6 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtSite5 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtSite4 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtSite9 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtSite8 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtSite7 = new System.Windows.Forms.TextBox();
			this.textBox10 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtSite10 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.cbKeywords = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.buttonWithStyle1 = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.label16 = new System.Windows.Forms.Label();
			this.rbRank100 = new System.Windows.Forms.RadioButton();
			this.rbRank50 = new System.Windows.Forms.RadioButton();
			this.rbRank30 = new System.Windows.Forms.RadioButton();
			this.rbRank10 = new System.Windows.Forms.RadioButton();
			this.lvRankSites = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			base.SuspendLayout();
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(397, 249);
			this.tabControl1.TabIndex = 0;
			this.tabPage1.Controls.Add(this.cbSelectAll);
			this.tabPage1.Controls.Add(this.tvGroup);
			this.tabPage1.Controls.Add(this.txtSite2);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.txtSite1);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.txtSite3);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.txtSite6);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.txtSite5);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.txtSite4);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.txtSite9);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.txtSite8);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Controls.Add(this.txtSite7);
			this.tabPage1.Controls.Add(this.textBox10);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.txtSite10);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Location = new System.Drawing.Point(4, 24);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(389, 221);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "快速选择";
			this.cbSelectAll.AutoSize = true;
			this.cbSelectAll.Location = new System.Drawing.Point(338, 200);
			this.cbSelectAll.Name = "cbSelectAll";
			this.cbSelectAll.Size = new System.Drawing.Size(48, 16);
			this.cbSelectAll.TabIndex = 17;
			this.cbSelectAll.Text = "全选";
			this.cbSelectAll.UseVisualStyleBackColor = true;
			this.cbSelectAll.CheckedChanged += new System.EventHandler(cbSelectAll_CheckedChanged);
			this.tvGroup.CheckBoxes = true;
			this.tvGroup.Location = new System.Drawing.Point(6, 4);
			this.tvGroup.Name = "tvGroup";
			this.tvGroup.Size = new System.Drawing.Size(377, 192);
			this.tvGroup.TabIndex = 2;
			this.tvGroup.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(tvGroup_AfterCheck);
			this.txtSite2.Location = new System.Drawing.Point(194, 36);
			this.txtSite2.Name = "txtSite2";
			this.txtSite2.ReadOnly = true;
			this.txtSite2.Size = new System.Drawing.Size(80, 22);
			this.txtSite2.TabIndex = 9;
			this.label1.Location = new System.Drawing.Point(49, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 12);
			this.label1.TabIndex = 8;
			this.label1.Text = "对比网址(1):";
			this.label2.Location = new System.Drawing.Point(154, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 12);
			this.label2.TabIndex = 7;
			this.label2.Text = "vs:";
			this.txtSite1.Location = new System.Drawing.Point(52, 36);
			this.txtSite1.Name = "txtSite1";
			this.txtSite1.ReadOnly = true;
			this.txtSite1.Size = new System.Drawing.Size(99, 22);
			this.txtSite1.TabIndex = 6;
			this.label3.Location = new System.Drawing.Point(276, 41);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "对比网址(2):";
			this.txtSite3.Location = new System.Drawing.Point(52, 58);
			this.txtSite3.Name = "txtSite3";
			this.txtSite3.ReadOnly = true;
			this.txtSite3.Size = new System.Drawing.Size(99, 22);
			this.txtSite3.TabIndex = 10;
			this.label4.Location = new System.Drawing.Point(276, 63);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 12);
			this.label4.TabIndex = 13;
			this.label4.Text = "对比网址(4):";
			this.txtSite6.Location = new System.Drawing.Point(194, 124);
			this.txtSite6.Name = "txtSite6";
			this.txtSite6.ReadOnly = true;
			this.txtSite6.Size = new System.Drawing.Size(80, 22);
			this.txtSite6.TabIndex = 21;
			this.label5.Location = new System.Drawing.Point(276, 129);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(62, 12);
			this.label5.TabIndex = 20;
			this.label5.Text = "对比网址(6):";
			this.txtSite5.Location = new System.Drawing.Point(52, 124);
			this.txtSite5.Name = "txtSite5";
			this.txtSite5.ReadOnly = true;
			this.txtSite5.Size = new System.Drawing.Size(99, 22);
			this.txtSite5.TabIndex = 19;
			this.label6.Location = new System.Drawing.Point(154, 129);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 12);
			this.label6.TabIndex = 18;
			this.label6.Text = "vs:";
			this.txtSite4.Location = new System.Drawing.Point(194, 58);
			this.txtSite4.Name = "txtSite4";
			this.txtSite4.ReadOnly = true;
			this.txtSite4.Size = new System.Drawing.Size(80, 22);
			this.txtSite4.TabIndex = 12;
			this.label7.Location = new System.Drawing.Point(49, 63);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(62, 12);
			this.label7.TabIndex = 11;
			this.label7.Text = "对比网址(3):";
			this.txtSite9.Location = new System.Drawing.Point(194, 146);
			this.txtSite9.Name = "txtSite9";
			this.txtSite9.ReadOnly = true;
			this.txtSite9.Size = new System.Drawing.Size(80, 22);
			this.txtSite9.TabIndex = 27;
			this.label8.Location = new System.Drawing.Point(276, 151);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(62, 12);
			this.label8.TabIndex = 26;
			this.label8.Text = "对比网址(9):";
			this.txtSite8.Location = new System.Drawing.Point(52, 146);
			this.txtSite8.Name = "txtSite8";
			this.txtSite8.ReadOnly = true;
			this.txtSite8.Size = new System.Drawing.Size(99, 22);
			this.txtSite8.TabIndex = 25;
			this.label9.Location = new System.Drawing.Point(154, 151);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(23, 12);
			this.label9.TabIndex = 24;
			this.label9.Text = "vs:";
			this.txtSite7.Location = new System.Drawing.Point(52, 168);
			this.txtSite7.Name = "txtSite7";
			this.txtSite7.ReadOnly = true;
			this.txtSite7.Size = new System.Drawing.Size(99, 22);
			this.txtSite7.TabIndex = 28;
			this.textBox10.Location = new System.Drawing.Point(194, 80);
			this.textBox10.Name = "textBox10";
			this.textBox10.ReadOnly = true;
			this.textBox10.Size = new System.Drawing.Size(80, 22);
			this.textBox10.TabIndex = 15;
			this.label10.Location = new System.Drawing.Point(49, 185);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(69, 12);
			this.label10.TabIndex = 29;
			this.label10.Text = "对比网址(10):";
			this.txtSite10.Location = new System.Drawing.Point(129, 180);
			this.txtSite10.Name = "txtSite10";
			this.txtSite10.ReadOnly = true;
			this.txtSite10.Size = new System.Drawing.Size(196, 22);
			this.txtSite10.TabIndex = 30;
			this.label11.Location = new System.Drawing.Point(276, 85);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(62, 12);
			this.label11.TabIndex = 14;
			this.label11.Text = "对比网址(5):";
			this.tabPage2.Controls.Add(this.btnOK);
			this.tabPage2.Controls.Add(this.cbKeywords);
			this.tabPage2.Controls.Add(this.label17);
			this.tabPage2.Controls.Add(this.buttonWithStyle1);
			this.tabPage2.Controls.Add(this.label16);
			this.tabPage2.Controls.Add(this.rbRank100);
			this.tabPage2.Controls.Add(this.rbRank50);
			this.tabPage2.Controls.Add(this.rbRank30);
			this.tabPage2.Controls.Add(this.rbRank10);
			this.tabPage2.Controls.Add(this.lvRankSites);
			this.tabPage2.Location = new System.Drawing.Point(4, 24);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(389, 221);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "按排名选择";
			this.btnOK.ColorScheme.CalculatedVersion = 1;
			this.btnOK.Location = new System.Drawing.Point(304, 190);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			this.cbKeywords.FormattingEnabled = true;
			this.cbKeywords.Location = new System.Drawing.Point(68, 14);
			this.cbKeywords.Name = "cbKeywords";
			this.cbKeywords.Size = new System.Drawing.Size(155, 20);
			this.cbKeywords.TabIndex = 11;
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(304, 41);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(53, 12);
			this.label17.TabIndex = 10;
			this.label17.Text = "选择排名";
			this.buttonWithStyle1.ColorScheme.CalculatedVersion = 1;
			this.buttonWithStyle1.Location = new System.Drawing.Point(229, 13);
			this.buttonWithStyle1.Name = "buttonWithStyle1";
			this.buttonWithStyle1.Size = new System.Drawing.Size(85, 22);
			this.buttonWithStyle1.TabIndex = 9;
			this.buttonWithStyle1.Text = "查　询";
			this.buttonWithStyle1.Click += new System.EventHandler(buttonWithStyle1_Click);
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(6, 17);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(59, 12);
			this.label16.TabIndex = 8;
			this.label16.Text = "选择关键词";
			this.rbRank100.AutoSize = true;
			this.rbRank100.Location = new System.Drawing.Point(304, 134);
			this.rbRank100.Name = "rbRank100";
			this.rbRank100.Size = new System.Drawing.Size(77, 16);
			this.rbRank100.TabIndex = 7;
			this.rbRank100.TabStop = true;
			this.rbRank100.Text = "前100条以外";
			this.rbRank100.UseVisualStyleBackColor = true;
			this.rbRank50.AutoSize = true;
			this.rbRank50.Location = new System.Drawing.Point(304, 104);
			this.rbRank50.Name = "rbRank50";
			this.rbRank50.Size = new System.Drawing.Size(65, 16);
			this.rbRank50.TabIndex = 6;
			this.rbRank50.TabStop = true;
			this.rbRank50.Text = "51-100条";
			this.rbRank50.UseVisualStyleBackColor = true;
			this.rbRank30.AutoSize = true;
			this.rbRank30.Location = new System.Drawing.Point(304, 74);
			this.rbRank30.Name = "rbRank30";
			this.rbRank30.Size = new System.Drawing.Size(53, 16);
			this.rbRank30.TabIndex = 5;
			this.rbRank30.TabStop = true;
			this.rbRank30.Text = "31-50";
			this.rbRank30.UseVisualStyleBackColor = true;
			this.rbRank10.AutoSize = true;
			this.rbRank10.Location = new System.Drawing.Point(304, 62);
			this.rbRank10.Name = "rbRank10";
			this.rbRank10.Size = new System.Drawing.Size(53, 16);
			this.rbRank10.TabIndex = 4;
			this.rbRank10.TabStop = true;
			this.rbRank10.Text = "11-30";
			this.rbRank10.UseVisualStyleBackColor = true;
			this.lvRankSites.CheckBoxes = true;
			this.lvRankSites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[3] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
			this.lvRankSites.FullRowSelect = true;
			this.lvRankSites.GridLines = true;
			this.lvRankSites.Location = new System.Drawing.Point(3, 37);
			this.lvRankSites.MultiSelect = false;
			this.lvRankSites.Name = "lvRankSites";
			this.lvRankSites.Size = new System.Drawing.Size(295, 177);
			this.lvRankSites.TabIndex = 3;
			this.lvRankSites.UseCompatibleStateImageBehavior = false;
			this.lvRankSites.View = System.Windows.Forms.View.Details;
			this.lvRankSites.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(lvRankSites_ItemChecked);
			this.columnHeader1.Text = "网站名称";
			this.columnHeader1.Width = 150;
			this.columnHeader2.Text = "网站链接";
			this.columnHeader2.Width = 120;
			this.columnHeader3.Text = "排名";
			this.btnCanel.ColorScheme.CalculatedVersion = 1;
			this.btnCanel.Location = new System.Drawing.Point(307, 268);
			this.btnCanel.Name = "btnCanel";
			this.btnCanel.Size = new System.Drawing.Size(80, 24);
			this.btnCanel.TabIndex = 17;
			this.btnCanel.Text = "取消";
			this.btnCanel.Visible = false;
			this.btnCanel.Click += new System.EventHandler(btnCanel_Click);
			base.AcceptButton = this.btnOK;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.ClientSize = new System.Drawing.Size(397, 249);
			base.ControlBox = false;
			base.Controls.Add(this.btnCanel);
			base.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("宋体", 9f);
			base.HelpButton = true;
			base.ImageScaling = Crownwood.DotNetMagic.Common.ImageScalingMethod.ResizeImage;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SelectPKSiteForm";
			this.Text = "网站选择";
			base.TopMost = true;
			base.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.Office2007WhistlerShader;
			base.Load += new System.EventHandler(SelectPKSiteForm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			base.ResumeLayout(false);
		}

		public SelectPKSiteForm(SiteInfo mainsite)
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Reads the slots in list order and skips free ones. For example, if only slots 2 and 5
		/// are filled, it returns those two sites in that order. Before load the list of slots is
		/// empty, so the result is empty too.
		/// </summary>
		public List<SiteInfo> SelectedSites
		{
			get
			{
				List<SiteInfo> ls = new List<SiteInfo>();
				foreach (TextBox siteBox in siteboxlist)
				{
					if (siteBox.Tag != null)
					{
						ls.Add((SiteInfo)siteBox.Tag);
					}
				}
				return ls;
			}
		}

		/// <summary>
		/// Rebuilds the tree from scratch on each call. A group node is created lazily, so a group
		/// whose sites are all in slots gets no node. Indexing lsg[0] requires GetAllGroups to
		/// return at least one group.
		/// </summary>
		public void ShowSites()
		{
			List<ConfigGroup> lsg = ConfigGroup.GetAllGroups(SiteInfo.SiteInfoConfig);
			lsg[0].Name = "添加可对比网站";
			// The added group's ID is matched again below: its sites keep the default colour,
			// while sites from every other group get FavorColor.
			lsg.Add(new ConfigGroup("未对比网站", "rb172f99-3683-4f12-a806-9c923f77cf57"));
			tvGroup.Nodes.Clear();
			foreach (ConfigGroup g in lsg)
			{
				TreeNode gn = null;
				List<SiteInfo> ls = SiteInfo.ReadGroupFromConfig(SiteInfo.SiteInfoConfig, g);
				foreach (SiteInfo si in ls)
				{
					bool find = false;
					foreach (TextBox box in siteboxlist)
					{
						// Matches on Site here, whereas RemoveSite and CheckExsit match on ID.
						if (box.Tag != null && ((SiteInfo)box.Tag).Site == si.Site)
						{
							find = true;
						}
					}
					if (!find)
					{
						TreeNode n = new TreeNode
						{
							Text = si.Name + "[" + si.Site + "]",
							Tag = si
						};
						if (g.ID != "rb172f99-3683-4f12-a806-9c923f77cf57")
						{
							n.ForeColor = SoftConfig.FavorColor;
						}
						if (gn == null)
						{
							gn = new TreeNode
							{
								Text = g.Name,
								Tag = g,
								ForeColor = SystemColors.GrayText
							};
						}
						gn.Nodes.Add(n);
					}
				}
				if (gn != null)
				{
					tvGroup.Nodes.Add(gn);
				}
			}
		}

		private void btnCanel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Also runs when the code sets Checked itself, as on the uncheck below.
		/// </summary>
		private void tvGroup_AfterCheck(object sender, TreeViewEventArgs e)
		{
			bool check = e.Node.Checked;
			if (check)
			{
				bool ok = false;
				if (e.Node.Tag is SiteInfo)
				{
					AddSite((SiteInfo)e.Node.Tag, true);
					// A site counts as placed only if a slot now holds its ID. When the slots are
					// full, ok stays false and the node is unchecked.
					ok = CheckExsit((SiteInfo)e.Node.Tag) != null;
				}
				else if (e.Node.Nodes.Count > 0)
				{
					// Group check moves children into slots silently, with no warning when full.
					// It stops at the first child that does not fit and removes only the children
					// that were placed.
					List<TreeNode> added = new List<TreeNode>();
					foreach (TreeNode node in e.Node.Nodes)
					{
						if (node.Tag is SiteInfo)
						{
							AddSite((SiteInfo)node.Tag, false);
							if (CheckExsit((SiteInfo)node.Tag) == null)
							{
								break;
							}
							added.Add(node);
						}
					}
					foreach (TreeNode node in added)
					{
						node.Remove();
					}
				}
				// For a group node, ok is never set, so the group itself ends up unchecked rather
				// than removed.
				if (!ok)
				{
					e.Node.Checked = false;
				}
				else
				{
					e.Node.Remove();
				}
				return;
			}
			if (e.Node.Tag is SiteInfo)
			{
				SiteInfo si = (SiteInfo)e.Node.Tag;
				// Clears the slot and calls ShowSites, so the site reappears under its group.
				RemoveSite(si);
				ShowSites();
			}
		}

		private void RemoveSite(SiteInfo si)
		{
			foreach (TextBox box in siteboxlist)
			{
				if (box.Tag != null && ((SiteInfo)box.Tag).ID == si.ID)
				{
					box.Tag = null;
					box.Text = "";
				}
			}
		}

		/// <summary>
		/// Fills the first free slot. When none is free it returns without change and warns only if
		/// alertfull is set. The warning quotes siteboxlist.Count as the maximum.
		/// </summary>
		private void AddSite(SiteInfo si, bool alertfull)
		{
			TextBox emptybox = GetEmptyTextBox();
			if (emptybox == null)
			{
				if (alertfull)
				{
					MessageHelper.Warning("超过可对比最大数（当前可对比最大数为" + siteboxlist.Count + "个网站)!");
				}
				return;
			}
			emptybox.Tag = si;
			emptybox.Text = si.Name + "[" + si.Site + "]";
		}

		private TextBox GetEmptyTextBox()
		{
			foreach (TextBox textBox in siteboxlist)
			{
				if (textBox.Tag == null)
				{
					return textBox;
				}
			}
			return null;
		}

		private TextBox CheckExsit(SiteInfo si)
		{
			foreach (TextBox box in siteboxlist)
			{
				if (box.Tag != null && ((SiteInfo)box.Tag).ID == si.ID)
				{
					return box;
				}
			}
			return null;
		}

		private void SelectPKSiteForm_Load(object sender, EventArgs e)
		{
			siteboxlist.Add(txtSite1);
			siteboxlist.Add(txtSite2);
			siteboxlist.Add(txtSite3);
			siteboxlist.Add(txtSite4);
			siteboxlist.Add(txtSite5);
			siteboxlist.Add(txtSite6);
			siteboxlist.Add(txtSite7);
			siteboxlist.Add(txtSite8);
			siteboxlist.Add(txtSite9);
			siteboxlist.Add(txtSite10);
			ShowSites();
		}

		/// <summary>
		/// Lists the search results for the keyword whose Word exactly equals the combo text. An
		/// empty text or no match leaves the list empty.
		/// </summary>
		private void buttonWithStyle1_Click(object sender, EventArgs e)
		{
			lvRankSites.Items.Clear();
			if (cbKeywords.Text.Length <= 0)
			{
				return;
			}
			seokeyword keyword = null;
			foreach (CWord item in Client.DataContext.Words)
			{
				if (item.Word == cbKeywords.Text)
				{
					keyword = new seokeyword(item);
					break;
				}
			}
			if (keyword == null)
			{
				return;
			}
			ListViewItem[] items = new ListViewItem[keyword.Spiders.Length];
			for (int loop1 = 0; loop1 < keyword.Spiders.Length; loop1++)
			{
				// The third column is the zero-based array index, so the first result shows rank
				// "0".
				items[loop1] = new ListViewItem(new string[]
				{
					keyword.Spiders[loop1].LinkText,
					keyword.Spiders[loop1].link,
					loop1.ToString()
				});
			}
			lvRankSites.Items.AddRange(items);
		}

		private void lvRankSites_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Ignored while "select all" is checked, so adds coming from that path are not doubled
			// here.
			if (cbSelectAll.Checked)
			{
				return;
			}
			if (e.Item.Checked)
			{
				string text = e.Item.SubItems[1].Text;
				if (!text.StartsWith("http://"))
				{
					text = "http://" + text;
				}
				SiteInfo si = CWebsite.FindSite(text);
				if (si != null)
				{
					AddSite(si, alertfull: true);
				}
				else
				{
					e.Item.Checked = false;
					MessageHelper.Trace("无对应的友站库中相关的记录，请先从现有站点库导出或手工添加相关的记录!");
				}
			}
			else
			{
				string text2 = e.Item.SubItems[1].Text;
				if (!text2.StartsWith("http://"))
				{
					text2 = "http://" + text2;
				}
				SiteInfo si2 = CWebsite.FindSite(text2);
				if (si2 != null)
				{
					RemoveSite(si2);
					ShowSites();
				}
				else
				{
					MessageHelper.Trace("无对应的友站库中相关的记录，请先从现有站点库导出或手工添加相关的记录!");
				}
			}
		}

		/// <summary>
		/// Runs only on checking. It sends a fresh GUID and a hash built from the password derived
		/// from it, the user credentials, SN and the client GUID, then adds the site for each
		/// returned SiteURL.
		/// </summary>
		private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			if (!cbSelectAll.Checked)
			{
				return;
			}
			string url = "http://seoservice.example/seo_api.php";
			WebServices.CSupervisorWeb w = new WebServices.CSupervisorWeb();
			string guid = Guid.NewGuid().ToString();
			w.url = url;
			string pass = SoftConfig.getMiMa(guid);
			string clientGuid = Client.DataContext.ClientGUID;
			string hashString = ClsClient.GetHashString(pass + Client.DataContext.UserName + Client.DataContext.UserPassword + WebService.SN + clientGuid);
			string ss = Client.DataContext.UserName;
			System.Data.DataSet data = w.Get_Seo_CheckUserByFavorite(ss, guid, hashString, WebService.SN, clientGuid);
			if (data.Tables.Count <= 0)
			{
				return;
			}
			foreach (System.Data.DataRow item in data.Tables[0].Rows)
			{
				// Each row has its own try block, so a failing row shows its exception and the
				// loop goes on with the next row. Every row found after the slots fill up raises
				// the full warning again.
				try
				{
					string text = item["SiteURL"].ToString();
					if (!text.StartsWith("http://"))
					{
						text = "http://" + text;
					}
					SiteInfo si = CWebsite.FindSite(text);
					if (si != null)
					{
						AddSite(si, alertfull: true);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString());
				}
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
