/*
 * Shows the keywords that visitors searched today to reach one host and that the site's keyword
 * list does not yet hold, and lets the user append the checked ones. Once the form is shown, a
 * background thread finds the SiteStatInfo for host, fetches its "keyword" table and drops
 * keywords already in site.Keywordlist. It then hands the rows to the window's thread with
 * BeginInvoke. The OK handler writes the checked keywords into site.Keywordlist one per line. The
 * form itself does not save the site.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Threading;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Dialog that lists the keywords visitors searched today to reach host, with their visits, and
    /// adds the checked ones to the site's keywords.
    /// </summary>
    public class TodaySearchedKeywordsForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private System.Windows.Forms.ListView lvKeywords;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.CheckBox cbSelectAll;
        /// <summary>
        /// Host passed to SiteStatInfo.GetSiteStatInfo, which picks the first account whose
        /// SiteHost is a prefix of it.
        /// </summary>
        string host;
        Thread thread=null;
        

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.lvKeywords = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.lblInfo = new System.Windows.Forms.Label();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnCanel
            // 
            this.btnCanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCanel.Location = new System.Drawing.Point(440, 464);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(72, 25);
            this.btnCanel.TabIndex = 1;
            this.btnCanel.Text = "取消(&C)";
            this.btnCanel.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(352, 464);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lvKeywords
            // 
            this.lvKeywords.CheckBoxes = true;
            this.lvKeywords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader1,
            this.columnHeader4,
            this.columnHeader2});
            this.lvKeywords.FullRowSelect = true;
            this.lvKeywords.GridLines = true;
            this.lvKeywords.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvKeywords.Location = new System.Drawing.Point(8, 8);
            this.lvKeywords.Name = "lvKeywords";
            this.lvKeywords.Size = new System.Drawing.Size(504, 424);
            this.lvKeywords.TabIndex = 8;
            this.lvKeywords.UseCompatibleStateImageBehavior = false;
            this.lvKeywords.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 30;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "关键词";
            this.columnHeader1.Width = 162;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "来路地址";
            this.columnHeader2.Width = 113;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "访问量";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(8, 437);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(155, 12);
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "今日已经搜索到的关键词：";
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Location = new System.Drawing.Point(11, 469);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(48, 16);
            this.cbSelectAll.TabIndex = 10;
            this.cbSelectAll.Text = "全选";
            this.cbSelectAll.UseVisualStyleBackColor = false;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // TodaySearchedKeywordsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 498);
            this.Controls.Add(this.cbSelectAll);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lvKeywords);
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(200, 100);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(530, 530);
            this.Name = "TodaySearchedKeywordsForm";
            this.Owner = null;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "发现已经收录的关键词";
            this.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchedKeywordsForm_FormClosing);
            this.Shown += new System.EventHandler(this.LinkKeywordsForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Only stores site and host; nothing is fetched until the Shown event.
        /// </summary>
        public TodaySearchedKeywordsForm(Valletor.ValmeTro.Measure.SiteInfo site ,String host)
        {
            InitializeComponent();
            // The hint goes to the info line before the search starts.
            lblInfo.Text = "今天访客搜索来到这个站点的关键词中，站点关键词里还没有的将被列出。";
            this.site = site;
            this.host = host;
        }

        Valletor.ValmeTro.Measure.SiteInfo site;

        /// <summary>
        /// Only checked rows are added to the site's keywords. Unchecked rows are ignored.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each checked row's SubItems[1], the keyword column, is appended after "\r\n", or
            // becomes the whole list when the list is null or empty. For example, "seo" plus a
            // checked "tools" gives "seo\r\ntools".
            foreach (ListViewItem item in lvKeywords.CheckedItems)
            {
                site.Keywordlist = string.IsNullOrEmpty(site.Keywordlist) ? item.SubItems[1].Text : site.Keywordlist + "\r\n" + item.SubItems[1].Text;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void Do()
        {
            // This runs on the thread started in the Shown handler: the stat fetch stays here, the list is filled on the window's thread.
            // Today's searched keywords with their visits, from the site's web-stat account.
            SiteStatInfo ssi = SiteStatInfo.GetSiteStatInfo(host);
            // With no matching account, ds and failure both stay null, and the label reports the
            // missing account instead.
            System.Data.DataSet ds = null;
            string failure = null;
            try
            {
                ds = ssi == null ? null : ssi.GetWebStat().GetKeywordData(ssi);
            }
            catch (Exception ex)
            {
                // A stat service that refuses or can't be reached is told in the label, as a missing account is.
                failure = ex.Message;
            }
            // The known list splits on "\r\n" or "\n" and drops empty lines, so both the format
            // btnOK_Click writes and plain newlines parse. Contains compares exactly and
            // case-sensitively, and only the fetched keyword is trimmed, not the known entries.
            List<string> known = new List<string>((site.Keywordlist ?? "").Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            List<ListViewItem> items = new List<ListViewItem>();
            // A result without a "keyword" table yields an empty list rather than an error.
            if (ds != null && ds.Tables.Contains("keyword"))
            {
                foreach (System.Data.DataRow row in ds.Tables["keyword"].Rows)
                {
                    // Each row needs "keyword" and "visits" columns; blank keywords are skipped.
                    string keyword = row["keyword"].ToString().Trim();
                    // A keyword is listed when the site lacks it.
                    if (keyword.Length > 0 && !known.Contains(keyword))
                    {
                        // The first column holds the checkbox; then keyword, visits and (no) landing page.
                        ListViewItem item = new ListViewItem(new string[] { "", keyword, row["visits"].ToString().Trim(), "" });
                        items.Add(item);
                    }
                }
            }
            // A dialog already closed (取消 during the fetch) has no window left to fill.
            if (!IsHandleCreated) return;
            // The rows are built on the worker thread, and the controls are touched only inside
            // this delegate, on the form's thread.
            BeginInvoke(new MethodInvoker(delegate()
            {
                lvKeywords.Items.Clear();
                lvKeywords.Items.AddRange(items.ToArray());
                // A fetch error message comes first, then the missing-account text, then the
                // count. For example, three new keywords give "共找到3个关键词".
                lblInfo.Text = failure ?? (ssi == null ? "这个站点还没有设置流量统计账户" : "共找到" + lvKeywords.Items.Count + "个关键词");
            }));
        }

        private void LinkKeywordsForm_Shown(object sender, EventArgs e)
        {
            lblInfo.Text = "正在寻找今天搜索来的关键词";
            // The search runs off the UI thread after the form has appeared.
            thread = new Thread(Do);
            // As a background thread, an unfinished fetch does not keep the process alive once the
            // application's foreground threads end.
            thread.IsBackground = true;
            thread.Start();
        }

        private void SearchedKeywordsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Sets every row to match the box, so unchecking it also clears rows that were checked by
        /// hand.
        /// </summary>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvKeywords.Items)
            {
                item.Checked = cbSelectAll.Checked;
            }
        }
    }
}
