/*
 * Fills a checkable list from the site's "SearchedKeywords" hashtable, one row per key with the
 * key and its value as text. OK starts Do on a background thread and disables both buttons. Do
 * reads the checked rows through Invoke, then either re-enables the buttons when none are checked
 * or writes the CSV and closes the form. The thread field is shared by OK, Cancel and FormClosing,
 * and the last two abort the worker only while it is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using System.Threading;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Dialog listing a site's searched keywords with their counts; checked keywords are exported
    /// to a CSV file on a background thread, which Cancel or closing the form aborts.
    /// </summary>
    public class SearchedKeywordsForm : DotNetMagicForm
    {

        private string host;
        private Thread thread;
        private IContainer components;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private ListView lvKeywords;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label lblInfo;
        private CheckBox cbSelectAll;

        public SearchedKeywordsForm(SiteInfo site, string host)
        {
            this.host = host;
            InitializeComponent();
            if (site.Properties.ContainsKey("SearchedKeywords"))
            {
                // The as cast gives null when the property holds another type; that case and an
                // empty table both return early, so the title stays without the host.
                Hashtable table = site.Properties["SearchedKeywords"] as Hashtable;
                if (table == null) return;
                if (table.Count == 0) return;
                foreach (string keywords in table.Keys)
                {
                    // The blank first cell sits under the check box column; Do reads the keyword
                    // from sub-item 1 and the count from sub-item 2, so these positions must stay
                    // in step.
                    ListViewItem lvi = new ListViewItem(new string[] { "", keywords, table[keywords].ToString() });
                    lvi.Checked = false;
                    lvKeywords.Items.Add(lvi);
                }
                // For example, a host of "abc" turns the title 搜索关键词 into 搜索关键词 「abc」.
                Text = string.Format(Text + " 「{0}」", host);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each click makes a new thread, and the field keeps only the latest for Cancel and
            // FormClosing to check.
            thread = new Thread(Do);
            thread.IsBackground = true;
            thread.Start();
            lblInfo.Visible = true;
            lblInfo.Text = "反链收集中...";
            // Both buttons stay disabled until Do either finds nothing checked and re-enables
            // them, or closes the form after exporting.
            btnOK.Enabled = false;
            btnCanel.Enabled = false;
        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            // The form is hidden before the abort check, whether or not a worker was ever started.
            Hide();
            if (thread != null)
            {
                // Only a Running thread is aborted; a thread blocked in a wait or sleep reports
                // another state and is left alone. The worker is a background thread, so that flag
                // is masked out first.
                if ((thread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.Running)
                {
                    try
                    {
                        thread.Abort();
                    }
                    catch
                    {
                    }
                }
            }
            
        }

        private void Do()
        {
            List<string> keywords = new List<string>();
            System.Text.StringBuilder csv = new System.Text.StringBuilder();
            // The checked rows are read on the window's thread.
            Invoke(new MethodInvoker(delegate()
            {
                foreach (ListViewItem lvi in lvKeywords.Items)
                {
                    if (lvi.Checked)
                    {
                        keywords.Add(lvi.SubItems[1].Text);
                        csv.AppendLine(lvi.SubItems[1].Text + "," + lvi.SubItems[2].Text);
                    }
                }
            }));
            // With no checked row no file is written, and the controls are reset only after the
            // message box returns OK.
            if (keywords.Count == 0)
            {
                DialogResult result = MessageBox.Show("请至少选择一个关键词", "提示");
                if (result == DialogResult.OK)
                {
                    // This runs on OK's worker thread: the window's controls are set on its own thread.
                    BeginInvoke(new MethodInvoker(delegate()
                    {
                        lblInfo.Visible = false;
                        lblInfo.Text = "反链收集中...";
                        btnOK.Enabled = true;
                        btnCanel.Enabled = true;
                    }));
                }
                return;
            }
            // The checked keywords with their visits go to <host>_searchedkeywords.csv in the data folder.
            string file = System.IO.Path.Combine(SqliteHelper.DataDirectory, host + "_searchedkeywords.csv");
            // CreateDirectory does nothing when the folder already exists, so the write below also
            // works on a first run.
            System.IO.Directory.CreateDirectory(SqliteHelper.DataDirectory);
            // WriteAllText replaces any earlier export for the same host.
            System.IO.File.WriteAllText(file, csv.ToString(), System.Text.Encoding.UTF8);
            MessageBox.Show("反链数据已成功导出到 " + file, "提示");
            // Closed on the window's thread: under Mono a dialog that is only hidden leaves the other windows disabled.
            BeginInvoke(new MethodInvoker(Close));
        }

        private void LinkKeywordsForm_Shown(object sender, EventArgs e)
        {
            // CenterToParent centres the form again once it is shown, on top of the CenterParent
            // start position.
            CenterToParent();
        }

        /// <summary>
        /// Closing from the title bar or through Do's Close runs the same abort check as Cancel.
        /// </summary>
        private void SearchedKeywordsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null)
            {
                if ((thread.ThreadState & ~System.Threading.ThreadState.Background) == System.Threading.ThreadState.Running)
                {
                    try
                    {
                        thread.Abort();
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling cbSelectAll sets every row to match it; later changes to single rows do not
            // update the box.
            if (cbSelectAll.Checked)
            {
                foreach (ListViewItem lvi in lvKeywords.Items)
                {
                    lvi.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem lvi in lvKeywords.Items)
                {
                    lvi.Checked = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only btnCanel has a DialogResult and is the CancelButton, so Escape clicks it; btnOK has
        /// none, so a successful export ends only through Do's Close.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.lvKeywords = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.lblInfo = new Label();
            this.cbSelectAll = new CheckBox();
            this.SuspendLayout();
            // 
            // btnCanel
            // 
            this.btnCanel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCanel.DialogResult = DialogResult.Cancel;
            this.btnCanel.Location = new Point(297, 280);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new Size(75, 23);
            this.btnCanel.TabIndex = 4;
            this.btnCanel.Text = "取消";
            this.btnCanel.UseVisualStyleBackColor = true;
            this.btnCanel.Click += new EventHandler(this.btnCanel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new Point(216, 280);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lvKeywords
            // 
            this.lvKeywords.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lvKeywords.CheckBoxes = true;
            this.lvKeywords.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvKeywords.FullRowSelect = true;
            this.lvKeywords.GridLines = true;
            this.lvKeywords.Location = new Point(12, 12);
            this.lvKeywords.Name = "lvKeywords";
            this.lvKeywords.Size = new Size(360, 258);
            this.lvKeywords.TabIndex = 0;
            this.lvKeywords.UseCompatibleStateImageBehavior = false;
            this.lvKeywords.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "关键词";
            this.columnHeader2.Width = 220;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "次数";
            this.columnHeader3.Width = 80;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblInfo.AutoSize = true;
            this.lblInfo.ForeColor = Color.Red;
            this.lblInfo.Location = new Point(90, 285);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(77, 12);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "反链收集中...";
            this.lblInfo.Visible = false;
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Location = new Point(12, 284);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new Size(48, 16);
            this.cbSelectAll.TabIndex = 1;
            this.cbSelectAll.Text = "全选";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // SearchedKeywordsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCanel;
            this.ClientSize = new Size(384, 315);
            this.Controls.Add(this.cbSelectAll);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lvKeywords);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchedKeywordsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "搜索关键词";
            this.Shown += new EventHandler(this.LinkKeywordsForm_Shown);
            this.FormClosing += new FormClosingEventHandler(this.SearchedKeywordsForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
