/*
 * Shows and edits the application's settings, which are kept as strings in the shared
 * Global.Setting store. The constructor builds the controls and then copies each stored value into
 * its control. OK checks the refresh interval, writes every value back, saves the store to
 * Global.ConfigFile and closes with DialogResult.OK. Cancel closes without writing anything. Debug
 * page IDs work differently: each add or delete goes straight to DebugSeoMaster, so OK or Cancel
 * does not affect those changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using Valletor.SharpShooter.Core;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Google;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class OptionForm : DotNetMagicForm
    {
        public OptionForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // This must run after InitializeComponent, because it writes into controls that
            // InitializeComponent creates.
            LoadSettings();
        }

        /// <summary>
        /// Shows the current settings, which OK saves back.
        /// </summary>
        private void LoadSettings()
        {
            cbMeasureInterval.Text = Global.Setting["MeasureInterval"];
            // Flags are stored as bool.ToString() text, "True" or "False". Any other stored text
            // leaves the box unchecked.
            cbAutoRun.Checked = Global.Setting["AutoRun"] == true.ToString();
            cbFlashOnChange.Checked = Global.Setting["FlashOnChange"] == true.ToString();
            cbPopupOnChange.Checked = Global.Setting["PopupOnChange"] == true.ToString();
            cbMeasureRefreshThreshold.Text = Global.Setting["MeasureRefreshThreshold"];
            cbIntelliChart.Checked = Global.Setting["IntelliChart"] == true.ToString();
            txtGoogleCookie.Text = Global.Setting["GoogleCookie"];
            cbEnableDebug.Checked = Global.Setting["EnableDebug"] == true.ToString();
            cbRefreshMeauserOnStart.Checked = Global.Setting["IsRefreshMeasureOnStart"] == true.ToString();
            cbMeasureAutoRefresh.Checked = Global.Setting["EnableMessureAutoRefresh"] == true.ToString();
            // decimal.Parse throws on non-numeric text. A parsed value outside the control's 2 to
            // 99999 range makes the NumericUpDown setter throw.
            numThreadMax.Value = decimal.Parse(Global.Setting["MeasureThreadMax"]);
            // Debug page IDs are read from the application's Properties settings, not from
            // Global.Setting.
            foreach (string id in Valletor.SharpSeoMaster.SeoSpirit.Properties.Settings.Default.DebugPageIds)
            {
                lbDebugList.Items.Add(id);
            }
        }

        public void ShowMeasure(MeasureItem mi)
        {
            
        }
        /// <summary>
        /// A close started by the user is cancelled and the form is only hidden, so the same
        /// instance can be shown again. Closes for any other reason go ahead normally.
        /// </summary>
        void StatForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the non-control components created by InitializeComponent,
                // which are released here.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        void StatForm_Deactivate(object sender, EventArgs e)
        {
        }


        #endregion Dispose

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionForm));
            this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tpOption = new Crownwood.DotNetMagic.Controls.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.numThreadMax = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cbRefreshMeauserOnStart = new System.Windows.Forms.CheckBox();
            this.cbMeasureAutoRefresh = new System.Windows.Forms.CheckBox();
            this.cbIntelliChart = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbPopupOnChange = new System.Windows.Forms.CheckBox();
            this.cbFlashOnChange = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbAutoRun = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbMeasureInterval = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.txtGoogleCookie = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnGetGoogleCookie = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cbMeasureRefreshThreshold = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage3 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.cbEnableDebug = new System.Windows.Forms.CheckBox();
            this.btnDeleteDebugPageID = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnAddDebugPageID = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.txtPageID = new System.Windows.Forms.TextBox();
            this.lbDebugList = new System.Windows.Forms.ListBox();
            this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.tabControl1.SuspendLayout();
            this.tpOption.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(10, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(343, 313);
            this.tabControl1.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tpOption,
            this.tabPage2,
            this.tabPage3});
            // 
            // tpOption
            // 
            this.tpOption.Controls.Add(this.label9);
            this.tpOption.Controls.Add(this.numThreadMax);
            this.tpOption.Controls.Add(this.label7);
            this.tpOption.Controls.Add(this.cbRefreshMeauserOnStart);
            this.tpOption.Controls.Add(this.cbMeasureAutoRefresh);
            this.tpOption.Controls.Add(this.cbIntelliChart);
            this.tpOption.Controls.Add(this.label3);
            this.tpOption.Controls.Add(this.cbPopupOnChange);
            this.tpOption.Controls.Add(this.cbFlashOnChange);
            this.tpOption.Controls.Add(this.label2);
            this.tpOption.Controls.Add(this.cbAutoRun);
            this.tpOption.Controls.Add(this.label1);
            this.tpOption.Controls.Add(this.cbMeasureInterval);
            this.tpOption.Location = new System.Drawing.Point(0, 0);
            this.tpOption.Name = "tpOption";
            this.tpOption.Selected = false;
            this.tpOption.Size = new System.Drawing.Size(343, 288);
            this.tpOption.TabIndex = 0;
            this.tpOption.Title = "常规";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(224, 101);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 12);
            this.label9.TabIndex = 12;
            this.label9.Text = "(慢速)";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numThreadMax
            // 
            this.numThreadMax.Location = new System.Drawing.Point(153, 97);
            this.numThreadMax.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numThreadMax.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numThreadMax.Name = "numThreadMax";
            this.numThreadMax.Size = new System.Drawing.Size(65, 21);
            this.numThreadMax.TabIndex = 11;
            this.numThreadMax.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(35, 101);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "最大并发获取线程数：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbRefreshMeauserOnStart
            // 
            this.cbRefreshMeauserOnStart.AutoSize = true;
            this.cbRefreshMeauserOnStart.Location = new System.Drawing.Point(152, 151);
            this.cbRefreshMeauserOnStart.Name = "cbRefreshMeauserOnStart";
            this.cbRefreshMeauserOnStart.Size = new System.Drawing.Size(108, 16);
            this.cbRefreshMeauserOnStart.TabIndex = 9;
            this.cbRefreshMeauserOnStart.Text = "自动刷新指标数值";
            this.cbRefreshMeauserOnStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbRefreshMeauserOnStart.UseVisualStyleBackColor = true;
            // 
            // cbMeasureAutoRefresh
            // 
            this.cbMeasureAutoRefresh.AutoSize = true;
            this.cbMeasureAutoRefresh.Location = new System.Drawing.Point(42, 126);
            this.cbMeasureAutoRefresh.Name = "cbMeasureAutoRefresh";
            this.cbMeasureAutoRefresh.Size = new System.Drawing.Size(216, 16);
            this.cbMeasureAutoRefresh.TabIndex = 8;
            this.cbMeasureAutoRefresh.Text = "允许超出超时时间之后继续获取数据：";
            this.cbMeasureAutoRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbMeasureAutoRefresh.UseVisualStyleBackColor = true;
            // 
            // cbIntelliChart
            // 
            this.cbIntelliChart.AutoSize = true;
            this.cbIntelliChart.Location = new System.Drawing.Point(154, 177);
            this.cbIntelliChart.Name = "cbIntelliChart";
            this.cbIntelliChart.Size = new System.Drawing.Size(96, 16);
            this.cbIntelliChart.TabIndex = 7;
            this.cbIntelliChart.Text = "启用交互式图表";
            this.cbIntelliChart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbIntelliChart.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(56, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "启动时加载自身：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbPopupOnChange
            // 
            this.cbPopupOnChange.AutoSize = true;
            this.cbPopupOnChange.Location = new System.Drawing.Point(183, 246);
            this.cbPopupOnChange.Name = "cbPopupOnChange";
            this.cbPopupOnChange.Size = new System.Drawing.Size(72, 16);
            this.cbPopupOnChange.TabIndex = 3;
            this.cbPopupOnChange.Text = "显示提醒";
            this.cbPopupOnChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbPopupOnChange.UseVisualStyleBackColor = true;
            // 
            // cbFlashOnChange
            // 
            this.cbFlashOnChange.AutoSize = true;
            this.cbFlashOnChange.Location = new System.Drawing.Point(102, 246);
            this.cbFlashOnChange.Name = "cbFlashOnChange";
            this.cbFlashOnChange.Size = new System.Drawing.Size(72, 16);
            this.cbFlashOnChange.TabIndex = 4;
            this.cbFlashOnChange.Text = "闪动提醒";
            this.cbFlashOnChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbFlashOnChange.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 248);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "排名变化提醒：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAutoRun
            // 
            this.cbAutoRun.AutoSize = true;
            this.cbAutoRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbAutoRun.Location = new System.Drawing.Point(272, 181);
            this.cbAutoRun.Name = "cbAutoRun";
            this.cbAutoRun.Size = new System.Drawing.Size(60, 16);
            this.cbAutoRun.TabIndex = 0;
            this.cbAutoRun.Text = "开机启动";
            this.cbAutoRun.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "指标刷新间隔（分钟）：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbMeasureInterval
            // 
            this.cbMeasureInterval.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbMeasureInterval.FormattingEnabled = true;
            this.cbMeasureInterval.Items.AddRange(new object[] {
            "5",
            "15",
            "30",
            "45",
            "60",
            "90",
            "120"});
            this.cbMeasureInterval.Location = new System.Drawing.Point(152, 10);
            this.cbMeasureInterval.Name = "cbMeasureInterval";
            this.cbMeasureInterval.Size = new System.Drawing.Size(65, 20);
            this.cbMeasureInterval.TabIndex = 1;
            this.cbMeasureInterval.Text = "15";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtGoogleCookie);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.btnGetGoogleCookie);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.cbMeasureRefreshThreshold);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Location = new System.Drawing.Point(1, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Selected = false;
            this.tabPage2.Size = new System.Drawing.Size(341, 286);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Title = "网络";
            // 
            // txtGoogleCookie
            // 
            this.txtGoogleCookie.Location = new System.Drawing.Point(121, 69);
            this.txtGoogleCookie.Multiline = true;
            this.txtGoogleCookie.Name = "txtGoogleCookie";
            this.txtGoogleCookie.Size = new System.Drawing.Size(207, 102);
            this.txtGoogleCookie.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(43, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "Google Cookie:";
            // 
            // btnGetGoogleCookie
            // 
            this.btnGetGoogleCookie.Location = new System.Drawing.Point(337, 69);
            this.btnGetGoogleCookie.Name = "btnGetGoogleCookie";
            this.btnGetGoogleCookie.Size = new System.Drawing.Size(75, 23);
            this.btnGetGoogleCookie.TabIndex = 4;
            this.btnGetGoogleCookie.Text = "获取Cookie(&G)...";
            this.btnGetGoogleCookie.UseVisualStyleBackColor = true;
            this.btnGetGoogleCookie.Visible = false;
            this.btnGetGoogleCookie.Click += new System.EventHandler(this.btnGetGoogleCookie_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(269, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "（秒）";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbMeasureRefreshThreshold
            // 
            this.cbMeasureRefreshThreshold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbMeasureRefreshThreshold.FormattingEnabled = true;
            this.cbMeasureRefreshThreshold.Items.AddRange(new object[] {
            "5",
            "0",
            "-1",
            "3",
            "5",
            "10",
            "15",
            "20",
            "30"});
            this.cbMeasureRefreshThreshold.Location = new System.Drawing.Point(192, 10);
            this.cbMeasureRefreshThreshold.Name = "cbMeasureRefreshThreshold";
            this.cbMeasureRefreshThreshold.Size = new System.Drawing.Size(70, 20);
            this.cbMeasureRefreshThreshold.TabIndex = 1;
            this.cbMeasureRefreshThreshold.Text = "30";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(37, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(161, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "任务超时时间（设置为-1禁止）：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cbEnableDebug);
            this.tabPage3.Controls.Add(this.btnDeleteDebugPageID);
            this.tabPage3.Controls.Add(this.btnAddDebugPageID);
            this.tabPage3.Controls.Add(this.txtPageID);
            this.tabPage3.Controls.Add(this.lbDebugList);
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Selected = false;
            this.tabPage3.Size = new System.Drawing.Size(343, 288);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Title = "调试";
            // 
            // cbEnableDebug
            // 
            this.cbEnableDebug.AutoSize = true;
            this.cbEnableDebug.Location = new System.Drawing.Point(12, 10);
            this.cbEnableDebug.Name = "cbEnableDebug";
            this.cbEnableDebug.Size = new System.Drawing.Size(96, 16);
            this.cbEnableDebug.TabIndex = 5;
            this.cbEnableDebug.Text = "启用调试模式";
            this.cbEnableDebug.UseVisualStyleBackColor = true;
            // 
            // btnDeleteDebugPageID
            // 
            this.btnDeleteDebugPageID.Location = new System.Drawing.Point(245, 48);
            this.btnDeleteDebugPageID.Name = "btnDeleteDebugPageID";
            this.btnDeleteDebugPageID.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteDebugPageID.TabIndex = 4;
            this.btnDeleteDebugPageID.Text = "删除(&D)";
            this.btnDeleteDebugPageID.Click += new System.EventHandler(this.btnDeleteDebugPageID_Click);
            // 
            // btnAddDebugPageID
            // 
            this.btnAddDebugPageID.Location = new System.Drawing.Point(245, 12);
            this.btnAddDebugPageID.Name = "btnAddDebugPageID";
            this.btnAddDebugPageID.Size = new System.Drawing.Size(75, 23);
            this.btnAddDebugPageID.TabIndex = 3;
            this.btnAddDebugPageID.Text = "添加(&A)";
            this.btnAddDebugPageID.Click += new System.EventHandler(this.btnAddDebugPageID_Click);
            // 
            // txtPageID
            // 
            this.txtPageID.Location = new System.Drawing.Point(16, 12);
            this.txtPageID.Name = "txtPageID";
            this.txtPageID.Size = new System.Drawing.Size(215, 21);
            this.txtPageID.TabIndex = 2;
            // 
            // lbDebugList
            // 
            this.lbDebugList.FormattingEnabled = true;
            this.lbDebugList.ItemHeight = 12;
            this.lbDebugList.Location = new System.Drawing.Point(16, 48);
            this.lbDebugList.Name = "lbDebugList";
            this.lbDebugList.Size = new System.Drawing.Size(215, 160);
            this.lbDebugList.TabIndex = 1;
            // 
            // btnCanel
            // 
            this.btnCanel.Location = new System.Drawing.Point(279, 340);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(75, 23);
            this.btnCanel.TabIndex = 1;
            this.btnCanel.Text = "取消(&C)";
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(188, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确认(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // OptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 376);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE;
            this.Text = "SE排名指标查看器";
            this.tabControl1.ResumeLayout(false);
            this.tpOption.ResumeLayout(false);
            this.tpOption.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        IContainer components;
        Crownwood.DotNetMagic.Controls.TabControl tabControl1;
        Crownwood.DotNetMagic.Controls.TabPage tpOption;
        ButtonWithStyle btnCanel;
        ButtonWithStyle btnOK;
        ComboBox cbMeasureInterval;
        Label label1;
        CheckBox cbAutoRun;
        Label label2;
        CheckBox cbFlashOnChange;
        CheckBox cbPopupOnChange;
        Label label3;
        CheckBox cbIntelliChart;
        Crownwood.DotNetMagic.Controls.TabPage tabPage2;
        Label label4;
        ComboBox cbMeasureRefreshThreshold;
        Label label5;
        TextBox txtGoogleCookie;
        Label label6;
        Button btnGetGoogleCookie;
        Crownwood.DotNetMagic.Controls.TabPage tabPage3;
        CheckBox cbEnableDebug;
        ButtonWithStyle btnDeleteDebugPageID;
        ButtonWithStyle btnAddDebugPageID;
        TextBox txtPageID;
        ListBox lbDebugList;
        CheckBox cbMeasureAutoRefresh;
        CheckBox cbRefreshMeauserOnStart;
        Label label7;
        NumericUpDown numThreadMax;
        Label label8;
        Label label9;

        private void btnOK_Click(object sender, EventArgs e)
        {
            string mescureInterval = cbMeasureInterval.Text;
            // The combo box is editable and accepts free text, so an empty or non-numeric entry
            // is reported and nothing is saved.
            int interval;
            // The combo box accepts free text, so the value may not be a number. If it fails to
            // parse, a message is shown and nothing is saved.
            if (!int.TryParse(mescureInterval, out interval))
            {
                MessageBox.Show("指标刷新间隔必须为数字！");
                return;
            }
            // The interval has a floor of 5 minutes: "2" or "-10" is saved as "5", while "30"
            // stays "30".
            interval = Math.Max(5, interval);
            Global.Setting["MeasureInterval"] = interval.ToString();
            Global.Setting["FlashOnChange"] = this.cbFlashOnChange.Checked.ToString();
            Global.Setting["PopupOnChange"] = this.cbPopupOnChange.Checked.ToString();
            // The timeout text is stored as typed, without any check; the label says -1 disables
            // it.
            Global.Setting["MeasureRefreshThreshold"] = this.cbMeasureRefreshThreshold.Text;
            Global.Setting["IntelliChart"] = this.cbIntelliChart.Checked.ToString();
            Global.Setting["GoogleCookie"] = this.txtGoogleCookie.Text;
            // The old stored flag is compared with the checkbox before writing. The restart
            // message appears only when the debug state actually changed, for example from "False"
            // to "True".
            if (Global.Setting["EnableDebug"] == this.cbEnableDebug.Checked.ToString())
                Global.Setting["EnableDebug"] = this.cbEnableDebug.Checked.ToString();
            else
            {
                Global.Setting["EnableDebug"] = this.cbEnableDebug.Checked.ToString();
                MessageBox.Show("调试模式状态已变更，请重启软件使其生效!");
            }
            Global.Setting["IsRefreshMeasureOnStart"] = this.cbRefreshMeauserOnStart.Checked.ToString();
            Global.Setting["EnableMessureAutoRefresh"] = this.cbMeasureAutoRefresh.Checked.ToString();
            Global.Setting["MeasureThreadMax"] = this.numThreadMax.Value.ToString();
            // Before this call only the in-memory store has changed. This call writes it to the
            // config file.
            Config.Save(Global.Setting, Global.ConfigFile);
            // DialogResult is set before Close, so a caller using ShowDialog receives OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            // Global.Setting is left untouched here, but debug IDs added or deleted earlier remain
            // applied.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnGetGoogleCookie_Click(object sender, EventArgs e)
        {
            // The button is created hidden. When it is used, an empty or null cookie shows an
            // error and keeps the text already in the box.
            GoogleAccountHelper h = new GoogleAccountHelper();
            string cookie = h.GetAccountCookie();
            if(string.IsNullOrEmpty(cookie))
            {
                MessageBox.Show("获取失败，无效Cookie！");
            }
            else
            {
                txtGoogleCookie.Text = cookie;
            }
        }

        private void btnAddDebugPageID_Click(object sender, EventArgs e)
        {
            // The check runs on the untrimmed text, so an entry of only spaces is added as an
            // empty string. Duplicates are not checked and are added again.
            if (!string.IsNullOrEmpty(txtPageID.Text))
            {
                this.lbDebugList.Items.Add(txtPageID.Text.Trim());
                DebugSeoMaster.Add(this.txtPageID.Text.Trim());
            }
        }

        private void btnDeleteDebugPageID_Click(object sender, EventArgs e)
        {
            // With nothing selected this does nothing.
            if (this.lbDebugList.SelectedItem == null)
                return;
            // The ID is removed from DebugSeoMaster using the selected item's text, then the item
            // is removed from the list box.
            DebugSeoMaster.Remove(this.lbDebugList.SelectedItem.ToString());
            this.lbDebugList.Items.Remove(this.lbDebugList.SelectedItem);
        }


        private void tpOption_PropertyChanged(Crownwood.DotNetMagic.Controls.TabPage page, Crownwood.DotNetMagic.Controls.TabPage.Property prop, object oldValue)
        {

        }
    }

}
