/*
 * A modal dialog for turning the comprehensive query's fifteen switches on or off: six search
 * engines, five rankings and four other checks, each bound to one StatOption.Instance property.
 * The constructor builds the controls and then copies each stored switch into its box. OK writes
 * every box back in the same pairing, calls Save and closes with DialogResult.OK. Cancel closes
 * without writing anything back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	public class StatOptionForm : DotNetMagicForm
	{
		
		private IContainer components;


		
		private ButtonWithStyle btnCanel;

		
		private ButtonWithStyle btnOK;

		
		private GroupBox groupBox1;

		
		private CheckBox cbSESoso;

		
		private CheckBox cbSEBing;

		
		private CheckBox cbSESogou;

		
		private CheckBox cbSEGoogle;

		
		private CheckBox cbSEYahoo;

		
		private CheckBox cbSEBaidu;

		
		private GroupBox groupBox2;

		
		private CheckBox cbAlexaRank;

		
		private CheckBox cbGoogleRank;

		
		private CheckBox cbAlexaCnRank;

		
		private CheckBox cbSogouRank;

		
		private GroupBox groupBox3;

		
		private CheckBox cbSpeed;

		
		private CheckBox cbBaiduSnapshot;

		
		private CheckBox cbValueEval;

		
		private CheckBox cbAlexaDetail;

		
		private CheckBox cbBaiduRank;

		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StatOptionForm()
		{
			// This must run first, because the check boxes are null until it creates them; it also
			// sets each box to Checked, and the loads below then replace that with the stored
			// values.
			InitializeComponent();

			// Each box shows its switch of the comprehensive query's options (StatOption).
			cbSEBaidu.Checked = StatOption.Instance.QueryBaidu;
			cbSEYahoo.Checked = StatOption.Instance.QueryYahoo;
			cbSEGoogle.Checked = StatOption.Instance.QueryGoogle;
			cbSESogou.Checked = StatOption.Instance.QuerySogou;
			cbSEBing.Checked = StatOption.Instance.QueryBing;
			cbSESoso.Checked = StatOption.Instance.QuerySoso;
			cbAlexaRank.Checked = StatOption.Instance.QueryAlexaRank;
			cbGoogleRank.Checked = StatOption.Instance.QueryGoogleRank;
			cbAlexaCnRank.Checked = StatOption.Instance.QueryAlexaCnRank;
			cbSogouRank.Checked = StatOption.Instance.QuerySogouRank;
			cbBaiduRank.Checked = StatOption.Instance.QueryBaiduRank;
			cbSpeed.Checked = StatOption.Instance.QuerySpeed;
			cbBaiduSnapshot.Checked = StatOption.Instance.QueryBaiduSnapshot;
			cbValueEval.Checked = StatOption.Instance.SiteValueEval;
			cbAlexaDetail.Checked = StatOption.Instance.AlexaDetail;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnOK_Click(object sender, EventArgs e)
		{
			// The switches go to the comprehensive query's options and are saved.
			StatOption.Instance.QueryBaidu = cbSEBaidu.Checked;
			StatOption.Instance.QueryYahoo = cbSEYahoo.Checked;
			StatOption.Instance.QueryGoogle = cbSEGoogle.Checked;
			StatOption.Instance.QuerySogou = cbSESogou.Checked;
			StatOption.Instance.QueryBing = cbSEBing.Checked;
			StatOption.Instance.QuerySoso = cbSESoso.Checked;
			StatOption.Instance.QueryAlexaRank = cbAlexaRank.Checked;
			StatOption.Instance.QueryGoogleRank = cbGoogleRank.Checked;
			StatOption.Instance.QueryAlexaCnRank = cbAlexaCnRank.Checked;
			StatOption.Instance.QuerySogouRank = cbSogouRank.Checked;
			StatOption.Instance.QueryBaiduRank = cbBaiduRank.Checked;
			StatOption.Instance.QuerySpeed = cbSpeed.Checked;
			StatOption.Instance.QueryBaiduSnapshot = cbBaiduSnapshot.Checked;
			StatOption.Instance.SiteValueEval = cbValueEval.Checked;
			StatOption.Instance.AlexaDetail = cbAlexaDetail.Checked;
			// Save is called only after all fifteen properties have been assigned, so no partly
			// updated set of switches reaches it.
			StatOption.Instance.Save();
			// The buttons' own DialogResult is None, so these handlers are what a ShowDialog
			// caller sees as the result.
			DialogResult = DialogResult.OK;
			Close();
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCanel_Click(object sender, EventArgs e)
		{
			// No box is written back here, so toggles made in the dialog are dropped and
			// StatOption.Instance keeps its earlier values.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		
		/// <summary>
		/// Because AcceptButton and CancelButton point at the two buttons, Enter and Esc run the
		/// same handlers as clicking them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbSESoso = new System.Windows.Forms.CheckBox();
			this.cbSEBing = new System.Windows.Forms.CheckBox();
			this.cbSESogou = new System.Windows.Forms.CheckBox();
			this.cbSEGoogle = new System.Windows.Forms.CheckBox();
			this.cbSEYahoo = new System.Windows.Forms.CheckBox();
			this.cbSEBaidu = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbBaiduRank = new System.Windows.Forms.CheckBox();
			this.cbAlexaRank = new System.Windows.Forms.CheckBox();
			this.cbGoogleRank = new System.Windows.Forms.CheckBox();
			this.cbAlexaCnRank = new System.Windows.Forms.CheckBox();
			this.cbSogouRank = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cbSpeed = new System.Windows.Forms.CheckBox();
			this.cbBaiduSnapshot = new System.Windows.Forms.CheckBox();
			this.cbValueEval = new System.Windows.Forms.CheckBox();
			this.cbAlexaDetail = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			base.SuspendLayout();
			this.btnCanel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCanel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCanel.Location = new System.Drawing.Point(288, 320);
			this.btnCanel.Name = "btnCanel";
			this.btnCanel.Size = new System.Drawing.Size(88, 26);
			this.btnCanel.TabIndex = 0;
			this.btnCanel.Text = "取消(&C)";
			this.btnCanel.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.Office2007;
			this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.Location = new System.Drawing.Point(192, 320);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 26);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.Office2007;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.groupBox1.Controls.Add(this.cbSESoso);
			this.groupBox1.Controls.Add(this.cbSEBing);
			this.groupBox1.Controls.Add(this.cbSESogou);
			this.groupBox1.Controls.Add(this.cbSEGoogle);
			this.groupBox1.Controls.Add(this.cbSEYahoo);
			this.groupBox1.Controls.Add(this.cbSEBaidu);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 64);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "主要搜索引擎";
			this.cbSESoso.Checked = true;
			this.cbSESoso.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSESoso.Location = new System.Drawing.Point(280, 24);
			this.cbSESoso.Name = "cbSESoso";
			this.cbSESoso.Size = new System.Drawing.Size(56, 32);
			this.cbSESoso.TabIndex = 0;
			this.cbSESoso.Text = "搜搜";
			this.cbSEBing.Checked = true;
			this.cbSEBing.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSEBing.Location = new System.Drawing.Point(216, 24);
			this.cbSEBing.Name = "cbSEBing";
			this.cbSEBing.Size = new System.Drawing.Size(56, 32);
			this.cbSEBing.TabIndex = 0;
			this.cbSEBing.Text = "MSN";
			this.cbSESogou.Checked = true;
			this.cbSESogou.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSESogou.Location = new System.Drawing.Point(160, 24);
			this.cbSESogou.Name = "cbSESogou";
			this.cbSESogou.Size = new System.Drawing.Size(56, 32);
			this.cbSESogou.TabIndex = 0;
			this.cbSESogou.Text = "搜狗";
			this.cbSEGoogle.Checked = true;
			this.cbSEGoogle.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSEGoogle.Location = new System.Drawing.Point(104, 24);
			this.cbSEGoogle.Name = "cbSEGoogle";
			this.cbSEGoogle.Size = new System.Drawing.Size(56, 32);
			this.cbSEGoogle.TabIndex = 0;
			this.cbSEGoogle.Text = "谷歌";
			this.cbSEYahoo.Checked = true;
			this.cbSEYahoo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSEYahoo.Location = new System.Drawing.Point(48, 24);
			this.cbSEYahoo.Name = "cbSEYahoo";
			this.cbSEYahoo.Size = new System.Drawing.Size(56, 32);
			this.cbSEYahoo.TabIndex = 0;
			this.cbSEYahoo.Text = "雅虎";
			this.cbSEBaidu.Checked = true;
			this.cbSEBaidu.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSEBaidu.Location = new System.Drawing.Point(8, 24);
			this.cbSEBaidu.Name = "cbSEBaidu";
			this.cbSEBaidu.Size = new System.Drawing.Size(56, 32);
			this.cbSEBaidu.TabIndex = 0;
			this.cbSEBaidu.Text = "百度";
			this.groupBox2.Controls.Add(this.cbBaiduRank);
			this.groupBox2.Controls.Add(this.cbAlexaRank);
			this.groupBox2.Controls.Add(this.cbGoogleRank);
			this.groupBox2.Controls.Add(this.cbAlexaCnRank);
			this.groupBox2.Controls.Add(this.cbSogouRank);
			this.groupBox2.Location = new System.Drawing.Point(16, 88);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(360, 64);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "排名分析";
			this.cbBaiduRank.Checked = true;
			this.cbBaiduRank.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbBaiduRank.Location = new System.Drawing.Point(138, 24);
			this.cbBaiduRank.Name = "cbBaiduRank";
			this.cbBaiduRank.Size = new System.Drawing.Size(72, 32);
			this.cbBaiduRank.TabIndex = 0;
			this.cbBaiduRank.Text = "百度权重";
			this.cbAlexaRank.Checked = true;
			this.cbAlexaRank.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAlexaRank.Location = new System.Drawing.Point(8, 24);
			this.cbAlexaRank.Name = "cbAlexaRank";
			this.cbAlexaRank.Size = new System.Drawing.Size(64, 32);
			this.cbAlexaRank.TabIndex = 0;
			this.cbAlexaRank.Text = "全球排名";
			this.cbGoogleRank.Checked = true;
			this.cbGoogleRank.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbGoogleRank.Location = new System.Drawing.Point(216, 24);
			this.cbGoogleRank.Name = "cbGoogleRank";
			this.cbGoogleRank.Size = new System.Drawing.Size(64, 32);
			this.cbGoogleRank.TabIndex = 0;
			this.cbGoogleRank.Text = "谷歌PR";
			this.cbAlexaCnRank.Checked = true;
			this.cbAlexaCnRank.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAlexaCnRank.Location = new System.Drawing.Point(72, 24);
			this.cbAlexaCnRank.Name = "cbAlexaCnRank";
			this.cbAlexaCnRank.Size = new System.Drawing.Size(64, 32);
			this.cbAlexaCnRank.TabIndex = 0;
			this.cbAlexaCnRank.Text = "国内排名";
			this.cbSogouRank.Checked = true;
			this.cbSogouRank.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSogouRank.Location = new System.Drawing.Point(285, 24);
			this.cbSogouRank.Name = "cbSogouRank";
			this.cbSogouRank.Size = new System.Drawing.Size(64, 32);
			this.cbSogouRank.TabIndex = 0;
			this.cbSogouRank.Text = "搜狗等级";
			this.groupBox3.Controls.Add(this.cbSpeed);
			this.groupBox3.Controls.Add(this.cbBaiduSnapshot);
			this.groupBox3.Controls.Add(this.cbValueEval);
			this.groupBox3.Controls.Add(this.cbAlexaDetail);
			this.groupBox3.Location = new System.Drawing.Point(16, 160);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(360, 104);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "其他";
			this.cbSpeed.Checked = true;
			this.cbSpeed.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSpeed.Location = new System.Drawing.Point(8, 24);
			this.cbSpeed.Name = "cbSpeed";
			this.cbSpeed.Size = new System.Drawing.Size(64, 32);
			this.cbSpeed.TabIndex = 0;
			this.cbSpeed.Text = "速度测试";
			this.cbBaiduSnapshot.Checked = true;
			this.cbBaiduSnapshot.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbBaiduSnapshot.Location = new System.Drawing.Point(8, 64);
			this.cbBaiduSnapshot.Name = "cbBaiduSnapshot";
			this.cbBaiduSnapshot.Size = new System.Drawing.Size(64, 32);
			this.cbBaiduSnapshot.TabIndex = 0;
			this.cbBaiduSnapshot.Text = "百度快照";
			this.cbValueEval.Checked = true;
			this.cbValueEval.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbValueEval.Location = new System.Drawing.Point(138, 24);
			this.cbValueEval.Name = "cbValueEval";
			this.cbValueEval.Size = new System.Drawing.Size(64, 32);
			this.cbValueEval.TabIndex = 0;
			this.cbValueEval.Text = "价值评估";
			this.cbAlexaDetail.Checked = true;
			this.cbAlexaDetail.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAlexaDetail.Location = new System.Drawing.Point(296, 24);
			this.cbAlexaDetail.Name = "cbAlexaDetail";
			this.cbAlexaDetail.Size = new System.Drawing.Size(56, 32);
			this.cbAlexaDetail.TabIndex = 0;
			this.cbAlexaDetail.Text = "Alexa";
			base.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 14f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.CancelButton = this.btnCanel;
			base.ClientSize = new System.Drawing.Size(394, 360);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.btnCanel);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "StatOptionForm";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "自选查询";
			base.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
