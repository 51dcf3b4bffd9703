/*
 * Offers to split the shared measure database into one database per site. The static NeedUpgrade
 * can be checked without creating the form. Pressing OK locks both buttons, runs DoTransfer over
 * every site in the saved site list while updating the label and progress bar, then sets
 * DialogResult to OK, which closes the form when it is shown modally.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	/// <summary>
	/// DbUpgradeForm 的摘要说明。
	/// </summary>
	public class DbUpgradeForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{
		#region 窗体设计器生成代码

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblInfo;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
		private System.Windows.Forms.ProgressBar progressBar1;

		#endregion

		public DbUpgradeForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// True while the shared measure database still holds sites that have no database of their
		/// own (the old format, one database for all sites).
		/// </summary>
		public static bool NeedUpgrade()
		{
			// The data directory is set first, ahead of every GetDbFile call below.
			Valletor.ValmeTro.Measure.SqliteHelper.DataDirectory = new Valletor.ValmeTro.Dal.DalFactory().DataDirectory;
			// With no shared file or no saved site list there is nothing to move, so the answer is
			// false.
			if (!System.IO.File.Exists(Valletor.ValmeTro.Measure.SqliteHelper.GetDbFile(null)) || Properties.Settings.Default.SiteList == null)
			{
				return false;
			}
			// True as soon as any one site lacks its own file; for example, three sites with one
			// file missing gives true.
			return Properties.Settings.Default.SiteList.Exists(si => !System.IO.File.Exists(Valletor.ValmeTro.Measure.SqliteHelper.GetDbFile(si)));
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Both buttons are locked because DoTransfer pumps messages, so clicks could otherwise
			// start a second run or cancel one midway.
			btnOK.Enabled = false;
			btnCanel.Enabled = false;
			DoTransfer();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Moves each site's daily records from the shared database into the site's own one.
		/// </summary>
		private void DoTransfer()
		{
			System.Collections.Generic.List<Valletor.ValmeTro.Measure.SiteInfo> sites = Properties.Settings.Default.SiteList;
			Valletor.ValmeTro.Measure.SqlitePersistence persistence = new Valletor.ValmeTro.Measure.SqlitePersistence();
			// Math.Max keeps Maximum at least 1 for an empty list; Value rises by one per site and
			// ends at Maximum.
			progressBar1.Maximum = Math.Max(1, sites.Count);
			foreach (Valletor.ValmeTro.Measure.SiteInfo si in sites)
			{
				lblInfo.Text = "正在升级：" + si.Name;
				// Lets the label repaint before the blocking transfer of this site.
				Application.DoEvents();
				persistence.TransferDailyRecords(si);
				progressBar1.Value++;
			}
		}

		private void btnCanel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void DbUpgradeForm_Load(object sender, EventArgs e)
		{
			lblInfo.Text = "数据库需要升级为每个站点一个数据库，点击[确定]开始升级。";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblInfo = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.lblInfo.SetBounds(12, 12, 376, 36);
			this.progressBar1.SetBounds(12, 54, 376, 20);
			this.btnOK.Text = "确定";
			this.btnOK.SetBounds(232, 84, 75, 24);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCanel.Text = "取消";
			this.btnCanel.SetBounds(313, 84, 75, 24);
			this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
			this.ClientSize = new System.Drawing.Size(400, 120);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblInfo, this.progressBar1, this.btnOK, this.btnCanel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数据库升级";
			this.Load += new System.EventHandler(this.DbUpgradeForm_Load);
		}
		#endregion
	}
}
