/*
 * Shows the results of one MeasureItem in a tool window: its change records on one tab and its
 * measured values on another. ShowMeasure fills lvChanged from the item's ChangeRecord list and
 * then fills lvData from MeasureValues; both lists are cleared first, so each call replaces what
 * was shown. Values whose target is a RegexSearcher are not listed one per row; they are grouped
 * by regex target plus culture name into one summary row each, with min, max and average. When the
 * user closes the window or presses Escape it is only hidden, so the same instance can be shown
 * again and raised with BringToTop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Valletor.SharpSeoMaster;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.ValmeTro.Online;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using Valletor.SharpShooter;
using System.Runtime.InteropServices;

namespace Valletor.ValmeTro.Measure
{
    public class StatForm : DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
        private Crownwood.DotNetMagic.Controls.TabPage tpChart;
        private Crownwood.DotNetMagic.Controls.TabPage tpData;
        private Crownwood.DotNetMagic.Controls.TabPage tpChanged;
        private System.Windows.Forms.ListView lvData;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ListView lvChanged;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.RadioButton rbAllMeasure;
        private System.Windows.Forms.RadioButton rbCurrentMeasure;
        private System.Windows.Forms.ColumnHeader columnHeader8;

        [DllImport("USER32.DLL")]
        private static extern void SwitchToThisWindow(IntPtr hwnd, bool fAltTab);
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetForegroundWindow();
        public StatForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Reading Handle creates the window handle if the form has not been shown yet, so this
        /// works on a hidden instance.
        /// </summary>
        public void BringToTop()
        {
                SwitchToThisWindow(this.Handle, true);
        }
        public VisualStyle VisualStyle
        {
            set
            {
            }
        }
        public void ShowMeasure(MeasureItem mi)
        {
            this.BindChangeRecord(mi);
            this.BindMeasureData(mi.MeasureValues);
        }
        private void BindChangeRecord(MeasureItem mi)
        {
            lvChanged.Items.Clear();
            // With All Test checked every record is listed; otherwise only records whose MeasureID
            // equals mi.UID are listed.
            bool add = this.rbAllMeasure.Checked;
            // Walks the list backwards so the last record appears first; the number column is
            // Count - i, so with 5 records index 4 is numbered 1 and index 0 is numbered 5.
            for (int i = mi.ChangeRecord.Count - 1; i >= 0; i--)
            {
                Valletor.ValmeTro.Measure.ReadMeasureItem.ChangeRecord cr = mi.ChangeRecord[i];
                if (add || (!add && cr.MeasureID == mi.UID))
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = (mi.ChangeRecord.Count - i).ToString();
                    lvi.SubItems.Add(cr.MeasureName);
                    lvi.SubItems.Add(cr.Host);
                    lvi.SubItems.Add(cr.Action);
                    lvi.SubItems.Add(cr.From.ToString() + "μs");
                    lvi.SubItems.Add(cr.To.ToString() + "μs");
                    // The Change column is To minus From, so a positive value means the measured
                    // value grew.
                    lvi.SubItems.Add((cr.To - cr.From).ToString() + "μs");
                    lvi.SubItems.Add(cr.ChangeTime.ToShortTimeString());
                    lvChanged.Items.Add(lvi);
                }
            }
        }
        private void BindMeasureData(List<MeasureValue> ms)
        {

            lvData.Items.Clear();
            // One entry per regex group, in the order each group is first met; these rows are
            // appended after all ordinary rows.
            List<product> productregex = new List<product>();
            foreach (MeasureValue m in ms)
            {
                ListViewItem lvi = new ListViewItem();
                // The check compares the runtime type name as a string, so any target class named
                // RegexSearcher takes this branch.
                if (m.Target != null && m.Target.GetType().Name == "RegexSearcher")
                {
                    product tmp = new product();
                    bool find = false;
                    foreach (product p in productregex)
                    {
                        // The group key joins RegexTarget and Culture.Name with no separator, so
                        // the same target under two cultures forms two groups.
                        if (p.@class == (m.Target as RegexSearcher).RegexTarget + (m.Target as RegexSearcher).Culture.Name)
                        {
                            tmp = p;
                            find = true;
                            break;
                        }

                    }
                    if (!find)
                    {
                        tmp.@class = (m.Target as RegexSearcher).RegexTarget + (m.Target as RegexSearcher).Culture.Name;
                        // Max starts at TimeSpan.Zero and Min at TimeSpan.MaxValue so the group's
                        // first value replaces both; a group whose values are all zero keeps the
                        // seeded Max.
                        tmp.MaxValue = new MeasureValue(TimeSpan.Zero, m.MeasureName, m.Host, SpeedLevel.VeryFast, 0,(m.Target as RegexSearcher).RegexTarget, null);
                        tmp.MinValue = new MeasureValue(TimeSpan.MaxValue, m.MeasureName, m.Host, SpeedLevel.VeryFast, 0, (m.Target as RegexSearcher).RegexTarget, null);
                        productregex.Add(tmp);
                    }

                    // For values 120 then 80, the first sets both Min and Max to 120, and the
                    // second lowers Min to 80; Avg accumulates the sum, divided later.
                    if (m.Value > tmp.MaxValue.Value) tmp.MaxValue = m;
                    if (m.Value < tmp.MinValue.Value) tmp.MinValue = m;
                    tmp.Avg += m.Value;
                }
                else
                {
                        // hh is the 12-hour clock with no AM/PM marker, so 09:00 and 21:00 show
                        // the same time.
                        lvi.Text = m.MeasureTime.ToString("MM-dd hh:mm:ss");
                    lvi.SubItems.Add(m.MeasureName);
                    lvi.SubItems.Add(m.Host);
                    lvi.SubItems.Add(m.Value.ToString());
                        // Verified values and values with no target show True; otherwise the
                        // target's output decides: null gives --, whitespace only gives Size is 0,
                        // and any other text is shown with its untrimmed length, so " ab " reports
                        // Size is 4.
                        if (m.Verify)
                        {
                            lvi.SubItems.Add("True");
                        }
                        else
                        {
                            if (m.Target == null)
                            {
                                lvi.SubItems.Add("True");
                            }
                            else
                            {
                                if (m.Target.OutPut == null)
                                {
                                    lvi.SubItems.Add("--");
                                }
                                else
                                if (m.Target.OutPut.Trim() == "")
                                {
                                    lvi.SubItems.Add("Size is 0");
                                }
                                else
                                {
                                    lvi.SubItems.Add("Return:[" + m.Target.OutPut + "],Size is " + m.Target.OutPut.Length.ToString());
                                }
                            }

                        }
                    lvi.SubItems.Add(m.MeasureTime.Date.ToShortDateString());
                    lvi.SubItems.Add(m.Level.ToString());
                    lvData.Items.Add(lvi);
                }
            }
            // Group rows are numbered from 1 in the No/Time column instead of carrying a time.
            int number = 1;
            foreach (product p in productregex)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = (number++).ToString();
                lvi.SubItems.Add(p.MinValue.MeasureName);
                lvi.SubItems.Add(p.MinValue.Host);
                // Min and max share one column so a group fits the same column layout as ordinary
                // rows.
                lvi.SubItems.Add("Min:" + p.MinValue.Value.ToString() + "μs " + "Max:" + p.MaxValue.Value.ToString() + "μs");
                lvi.SubItems.Add("[" + p.@class + "]");
                // Divides the group's total by the count of values in this group. For a group of
                // 2 values totalling 400 ticks, it shows 200 ticks.
                lvi.SubItems.Add("Avg:" + new TimeSpan(p.Avg.Ticks / ms.Count(x => x.Target != null && x.Target.GetType().Name == "RegexSearcher" && (x.Target as RegexSearcher).RegexTarget + (x.Target as RegexSearcher).Culture.Name == p.@class)).ToString() + "μs");
                // Group rows show today's date and a fixed Fast level, not values taken from the
                // measurements.
                lvi.SubItems.Add(DateTime.Now.ToShortDateString());
                lvi.SubItems.Add(SpeedLevel.Fast.ToString());
                lvData.Items.Add(lvi);
            }
        }

        private void StatForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is turned into a hide; other close reasons, such as
            // application exit, close the form for real.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void StatForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees Escape even while a list
            // has focus.
            if (e.KeyCode == Keys.Escape) this.Hide();
        }

        /// <summary>
        /// Unchecking and then checking makes the radio button raise CheckedChanged even when it
        /// was already checked, and leaves All Test selected for the next BindChangeRecord.
        /// </summary>
        public void ShowAllMeasureChange()
        {
            this.rbAllMeasure.Checked = false;
            this.rbAllMeasure.Checked = true;
        }

        public void rbAllMeasure_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbCurrentMeasure_CheckedChanged(object sender, EventArgs e)
        {

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Crownwood.DotNetMagic.Controls.TabControl.ColorMap colorMap2 = new Crownwood.DotNetMagic.Controls.TabControl.ColorMap();
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tpChart = new Crownwood.DotNetMagic.Controls.TabPage();
            this.tpData = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lvData = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tpChanged = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lvChanged = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.rbAllMeasure = new System.Windows.Forms.RadioButton();
            this.rbCurrentMeasure = new System.Windows.Forms.RadioButton();
            this.tabControl1.SuspendLayout();
            this.tpChart.SuspendLayout();
            this.tpData.SuspendLayout();
            this.tpChanged.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.IDEPixelArea = true;
            this.tabControl1.Location = new System.Drawing.Point(-104, 47);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(545, 370);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tpChart,
            this.tpData,
            this.tpChanged});
            this.tabControl1.Text = "tabControl1";
            this.tabControl1.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.Office2007;
            colorMap2.DotColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(181)))), ((int)(((byte)(226)))));
            colorMap2.DotDotColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(181)))), ((int)(((byte)(226)))));
            colorMap2.Lines = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(106)))), ((int)(((byte)(197)))));
            colorMap2.ScrollBarBackDark = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(129)))), ((int)(((byte)(206)))));
            colorMap2.ScrollBarBackLight = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(224)))));
            colorMap2.ScrollButtonBackDark = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(224)))));
            colorMap2.ScrollButtonBackLight = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(231)))), ((int)(((byte)(248)))));
            colorMap2.ScrollButtonBorderDark = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(106)))), ((int)(((byte)(197)))));
            colorMap2.ScrollButtonBorderLight = System.Drawing.Color.White;
            colorMap2.TabBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(200)))));
            colorMap2.Text = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(106)))), ((int)(((byte)(197)))));
            colorMap2.TextSelected = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(106)))), ((int)(((byte)(197)))));
            this.tabControl1.VisualStyleColors = colorMap2;
            // 
            // tpChart
            // 
            this.tpChart.Location = new System.Drawing.Point(1, 20);
            this.tpChart.Name = "tpChart";
            this.tpChart.Size = new System.Drawing.Size(543, 349);
            this.tpChart.TabIndex = 1;
            this.tpChart.Text = "Response";
            // 
            // tpData
            // 
            this.tpData.Controls.Add(this.lvData);
            this.tpData.Location = new System.Drawing.Point(0, 0);
            this.tpData.Name = "tpData";
            this.tpData.Size = new System.Drawing.Size(143, 201);
            this.tpData.TabIndex = 2;
            this.tpData.Text = "Response Data";
            // 
            // lvData
            // 
            this.lvData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            new System.Windows.Forms.ColumnHeader { Text = "Host" },
            this.columnHeader8,
            this.columnHeader3,
            new System.Windows.Forms.ColumnHeader { Text = "Date" },
            new System.Windows.Forms.ColumnHeader { Text = "Level" }});
            this.lvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvData.FullRowSelect = true;
            this.lvData.GridLines = true;
            this.lvData.Location = new System.Drawing.Point(0, 0);
            this.lvData.MultiSelect = false;
            this.lvData.Name = "lvData";
            this.lvData.Size = new System.Drawing.Size(143, 201);
            this.lvData.TabIndex = 0;
            this.lvData.UseCompatibleStateImageBehavior = false;
            this.lvData.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "No/Time";
            this.columnHeader1.Width = 110;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 108;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Target";
            this.columnHeader3.Width = 30;
            // 
            // tpChanged
            // 
            this.tpChanged.Controls.Add(this.lvChanged);
            this.tpChanged.Location = new System.Drawing.Point(0, 0);
            this.tpChanged.Name = "tpChanged";
            this.tpChanged.Size = new System.Drawing.Size(143, 201);
            this.tpChanged.TabIndex = 3;
            this.tpChanged.Text = "Change Record";
            // 
            // lvChanged
            // 
            this.lvChanged.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvChanged.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            new System.Windows.Forms.ColumnHeader { Text = "Host" },
            this.columnHeader7,
            new System.Windows.Forms.ColumnHeader { Text = "From" },
            new System.Windows.Forms.ColumnHeader { Text = "To" },
            new System.Windows.Forms.ColumnHeader { Text = "Change" },
            this.columnHeader6});
            this.lvChanged.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvChanged.FullRowSelect = true;
            this.lvChanged.GridLines = true;
            this.lvChanged.Location = new System.Drawing.Point(0, 0);
            this.lvChanged.MultiSelect = false;
            this.lvChanged.Name = "lvChanged";
            this.lvChanged.Size = new System.Drawing.Size(143, 201);
            this.lvChanged.TabIndex = 0;
            this.lvChanged.UseCompatibleStateImageBehavior = false;
            this.lvChanged.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "No";
            this.columnHeader4.Width = 28;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Name";
            this.columnHeader5.Width = 125;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Action";
            this.columnHeader7.Width = 45;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Time";
            this.columnHeader6.Width = 166;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Speed";
            // 
            // rbAllMeasure
            // 
            this.rbAllMeasure.AutoSize = true;
            this.rbAllMeasure.Location = new System.Drawing.Point(12, 5);
            this.rbAllMeasure.Name = "rbAllMeasure";
            this.rbAllMeasure.Size = new System.Drawing.Size(70, 21);
            this.rbAllMeasure.TabIndex = 1;
            this.rbAllMeasure.TabStop = true;
            this.rbAllMeasure.Text = "All Test";
            this.rbAllMeasure.UseVisualStyleBackColor = true;
            this.rbAllMeasure.CheckedChanged += new System.EventHandler(this.rbAllMeasure_CheckedChanged);
            // 
            // rbCurrentMeasure
            // 
            this.rbCurrentMeasure.AutoSize = true;
            this.rbCurrentMeasure.Location = new System.Drawing.Point(88, 5);
            this.rbCurrentMeasure.Name = "rbCurrentMeasure";
            this.rbCurrentMeasure.Size = new System.Drawing.Size(97, 21);
            this.rbCurrentMeasure.TabIndex = 2;
            this.rbCurrentMeasure.TabStop = true;
            this.rbCurrentMeasure.Text = "Current Test";
            this.rbCurrentMeasure.UseVisualStyleBackColor = true;
            this.rbCurrentMeasure.CheckedChanged += new System.EventHandler(this.rbCurrentMeasure_CheckedChanged);
            // 
            // StatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(455, 414);
            this.Controls.Add(this.rbCurrentMeasure);
            this.Controls.Add(this.rbAllMeasure);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = global::SuperMonitor.Properties.Resources.meas_128;
            this.KeyPreview = true;
            this.Name = "StatForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Measure";
            this.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.Office2007;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatForm_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StatForm_KeyUp);
            this.tabControl1.ResumeLayout(false);
            this.tpChart.ResumeLayout(false);
            this.tpData.ResumeLayout(false);
            this.tpChanged.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
