using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// Form for batch export keyword ranks.
	/// </summary>
	public class BatchExportKeywordRankForm : DotNetMagicForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TreeView tvSites;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cbYahooEN;
		private System.Windows.Forms.CheckBox cbBaidu;
		private System.Windows.Forms.CheckBox cbGoogleEn;
		private System.Windows.Forms.CheckBox cbSogou;
		private System.Windows.Forms.CheckBox cbGoogle;
		private System.Windows.Forms.CheckBox cbBing;
		private System.Windows.Forms.CheckBox cbBaiduleft;
		private System.Windows.Forms.CheckBox cbBaiduright;

		public BatchExportKeywordRankForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Show site tree view.
        /// </summary>
        public void ShowGroupSites()
        {
            tvSites.Nodes.Clear();
            TreeNode all = tvSites.Nodes.Add("全部站点");
            foreach (SiteInfo si in Program.MainForm.StatForm.SiteManager.SiteList)
            {
                TreeNode tn = all.Nodes.Add(si.Name + " (" + si.Host + ")");
                tn.Tag = si;
            }
            all.Expand();
        }

        private string selectedPath;

		private void btnExport_Click(object sender, EventArgs e)
		{
			Export();		
		}

		/// <summary>
		/// Writes the last kept rank of each keyword of the ticked sites on the ticked engines
		/// into 关键词排名_yyyyMMdd.csv in the chosen folder.
		/// </summary>
		private void Export()
		{
			List<SiteInfo> sites = new List<SiteInfo>();
			foreach (TreeNode group in tvSites.Nodes)
			{
				foreach (TreeNode tn in group.Nodes)
				{
					if (tn.Checked) sites.Add((SiteInfo)tn.Tag);
				}
			}
			List<string> engines = new List<string>();
			foreach (KeyValuePair<CheckBox, string> kv in new Dictionary<CheckBox, string> { { cbBaidu, "百度" }, { cbBaiduleft, "百度" }, { cbGoogle, "谷歌" }, { cbGoogleEn, "谷歌英文" }, { cbBing, "必应" }, { cbSogou, "搜狗" }, { cbYahooEN, "雅虎英文" } })
			{
				if (kv.Key.Checked && !engines.Contains(kv.Value)) engines.Add(kv.Value);
			}
			if (sites.Count == 0 || engines.Count == 0)
			{
				MessageBox.Show(this, "请选择要导出的站点和搜索引擎", Text);
				return;
			}
			if (string.IsNullOrEmpty(selectedPath))
			{
				FolderBrowserDialog fbd = new FolderBrowserDialog();
				if (fbd.ShowDialog(this) != DialogResult.OK) return;
				selectedPath = fbd.SelectedPath;
			}
			SqlitePersistence persistence = (SqlitePersistence)MeasureManager.Persistence;
			StringBuilder sb = new StringBuilder("站点,关键词,搜索引擎,排名\r\n");
			progressBar1.Maximum = sites.Count;
			progressBar1.Value = 0;
			foreach (SiteInfo si in sites)
			{
				List<string> keywords = ToolForm.SiteKeywords(si);
				foreach (string engine in engines)
				{
					foreach (KeyValuePair<string, int> rank in persistence.GetKeywordLastRanks(si, engine, keywords))
					{
						sb.AppendFormat("{0},{1},{2},{3}\r\n", si.Host, rank.Key, engine, rank.Value == 0 ? "-" : rank.Value.ToString());
					}
				}
				progressBar1.Value++;
			}
			string file = Path.Combine(selectedPath, "关键词排名_" + DateTime.Today.ToString("yyyyMMdd") + ".csv");
			File.WriteAllText(file, sb.ToString(), Encoding.UTF8);
			MessageBox.Show(this, "已导出到 " + file, Text);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();		
		}

		private void tvSites_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (e.Action!=TreeViewAction.Unknown)
			{
				if(e.Node.Nodes.Count>0)
				{
					foreach (TreeNode child in e.Node.Nodes)
					{
						child.Checked = e.Node.Checked;
					}
				}				
			}
		}

		/// <summary>
		/// Release
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnClose = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnExport = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tvSites = new System.Windows.Forms.TreeView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbBaidu = new System.Windows.Forms.CheckBox();
			this.cbBaiduleft = new System.Windows.Forms.CheckBox();
			this.cbBaiduright = new System.Windows.Forms.CheckBox();
			this.cbBing = new System.Windows.Forms.CheckBox();
			this.cbGoogle = new System.Windows.Forms.CheckBox();
			this.cbGoogleEn = new System.Windows.Forms.CheckBox();
			this.cbSogou = new System.Windows.Forms.CheckBox();
			this.cbYahooEN = new System.Windows.Forms.CheckBox();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(175, 272);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(83, 24);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(16, 320);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(280, 16);
			this.progressBar1.TabIndex = 2;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(72, 272);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(83, 24);
			this.btnExport.TabIndex = 2;
			this.btnExport.Text = "导出";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tvSites);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(296, 160);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "请选择要导出数据的来源";
			// 
			// tvSites
			// 
			this.tvSites.CheckBoxes = true;
			this.tvSites.ImageIndex = -1;
			this.tvSites.Location = new System.Drawing.Point(4, 16);
			this.tvSites.Name = "tvSites";
			this.tvSites.SelectedImageIndex = -1;
			this.tvSites.Size = new System.Drawing.Size(288, 136);
			this.tvSites.TabIndex = 0;
			this.tvSites.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvSites_AfterCheck);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbBaiduleft);
			this.groupBox1.Controls.Add(this.cbBing);
			this.groupBox1.Controls.Add(this.cbBaiduright);
			this.groupBox1.Controls.Add(this.cbBaidu);
			this.groupBox1.Controls.Add(this.cbGoogle);
			this.groupBox1.Controls.Add(this.cbSogou);
			this.groupBox1.Controls.Add(this.cbGoogleEn);
			this.groupBox1.Controls.Add(this.cbYahooEN);
			this.groupBox1.Location = new System.Drawing.Point(8, 176);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(292, 88);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "需要导出的搜索引擎";
			// 
			// cbBaidu
			// 
			this.cbBaidu.Location = new System.Drawing.Point(148, 44);
			this.cbBaidu.Name = "cbBaidu";
			this.cbBaidu.Size = new System.Drawing.Size(116, 20);
			this.cbBaidu.TabIndex = 1;
			this.cbBaidu.Text = "百度";
			// 
			// cbBaiduleft
			// 
			this.cbBaiduleft.Location = new System.Drawing.Point(8, 68);
			this.cbBaiduleft.Name = "cbBaiduleft";
			this.cbBaiduleft.Size = new System.Drawing.Size(128, 20);
			this.cbBaiduleft.TabIndex = 1;
			this.cbBaiduleft.Text = "百度左侧自然搜索";
			this.cbBaiduleft.Visible = false;
			// 
			// cbBaiduright
			// 
			this.cbBaiduright.Location = new System.Drawing.Point(194, 68);
			this.cbBaiduright.Name = "cbBaiduright";
			this.cbBaiduright.Size = new System.Drawing.Size(88, 20);
			this.cbBaiduright.TabIndex = 1;
			this.cbBaiduright.Text = "右侧广告";
			this.cbBaiduright.Visible = false;
			// 
			// cbBing
			// 
			this.cbBing.Location = new System.Drawing.Point(80, 144);
			this.cbBing.Name = "cbBing";
			this.cbBing.Size = new System.Drawing.Size(56, 20);
			this.cbBing.TabIndex = 1;
			this.cbBing.Text = "必应";
			this.cbBing.Visible = false;
			// 
			// cbGoogle
			// 
			this.cbGoogle.Location = new System.Drawing.Point(148, 20);
			this.cbGoogle.Name = "cbGoogle";
			this.cbGoogle.Size = new System.Drawing.Size(108, 20);
			this.cbGoogle.TabIndex = 1;
			this.cbGoogle.Text = "谷歌中文搜索";
			// 
			// cbGoogleEn
			// 
			this.cbGoogleEn.Location = new System.Drawing.Point(12, 20);
			this.cbGoogleEn.Name = "cbGoogleEn";
			this.cbGoogleEn.Size = new System.Drawing.Size(120, 20);
			this.cbGoogleEn.TabIndex = 1;
			this.cbGoogleEn.Text = "谷歌全球搜索";
			// 
			// cbSogou
			// 
			this.cbSogou.Location = new System.Drawing.Point(12, 44);
			this.cbSogou.Name = "cbSogou";
			this.cbSogou.Size = new System.Drawing.Size(136, 20);
			this.cbSogou.TabIndex = 1;
			this.cbSogou.Text = "搜狗搜索";
			this.cbSogou.Visible = false;
			// 
			// cbYahooEN
			// 
			this.cbYahooEN.Location = new System.Drawing.Point(12, 120);
			this.cbYahooEN.Name = "cbYahooEN";
			this.cbYahooEN.Size = new System.Drawing.Size(228, 20);
			this.cbYahooEN.TabIndex = 1;
			this.cbYahooEN.Text = "雅虎全球搜索";
			this.cbYahooEN.Visible = false;
			// 
			// BatchExportKeywordRankForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(312, 352);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btnClose);
			this.MaximizeBox = false;
			this.Name = "BatchExportKeywordRankForm";
			this.ShowInTaskbar = false;
			this.Text = "导出关键词排名";
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
