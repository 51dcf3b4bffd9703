/*
 * Designer half of the keyword dialog. It builds a horizontal split whose upper panel holds the
 * count label, the select-all box and the checkbox list. The lower panel keeps its height as
 * Panel2 is fixed, and holds the joined-keyword text box and an initially hidden link label. It
 * wires the check, mouse and link events to the handlers in the other half and disposes the
 * designer container.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    partial class SiteKeywordsFrom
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lblCount = new System.Windows.Forms.Label();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.lvKeyword = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lblCount);
            this.splitContainer2.Panel1.Controls.Add(this.cbSelectAll);
            this.splitContainer2.Panel1.Controls.Add(this.lvKeyword);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.linkLabel1);
            this.splitContainer2.Panel2.Controls.Add(this.txtKeywords);
            this.splitContainer2.Size = new System.Drawing.Size(564, 270);
            this.splitContainer2.SplitterDistance = 225;
            this.splitContainer2.SplitterWidth = 3;
            this.splitContainer2.TabIndex = 1;
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.AliceBlue;
            this.lblCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCount.Location = new System.Drawing.Point(0, 0);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(562, 30);
            this.lblCount.TabIndex = 5;
            this.lblCount.Text = "共找到：0 个相关关键字";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.Location = new System.Drawing.Point(8, 36);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(382, 17);
            this.cbSelectAll.TabIndex = 20;
            this.cbSelectAll.Text = "全选";
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // lvKeyword
            // 
            this.lvKeyword.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvKeyword.CheckBoxes = true;
            this.lvKeyword.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvKeyword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvKeyword.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lvKeyword.ForeColor = System.Drawing.Color.Black;
            this.lvKeyword.GridLines = true;
            this.lvKeyword.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvKeyword.HideSelection = false;
            this.lvKeyword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lvKeyword.Location = new System.Drawing.Point(0, 0);
            this.lvKeyword.Name = "lvKeyword";
            this.lvKeyword.Size = new System.Drawing.Size(562, 223);
            this.lvKeyword.TabIndex = 18;
            this.lvKeyword.UseCompatibleStateImageBehavior = false;
            this.lvKeyword.View = System.Windows.Forms.View.List;
            this.lvKeyword.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvKeyword_ItemCheck);
            this.lvKeyword.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvKeyword_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 460;
            // 
            // txtKeywords
            // 
            this.txtKeywords.AcceptsReturn = true;
            this.txtKeywords.AcceptsTab = true;
            this.txtKeywords.BackColor = System.Drawing.Color.White;
            this.txtKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKeywords.ForeColor = System.Drawing.Color.Blue;
            this.txtKeywords.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtKeywords.Location = new System.Drawing.Point(-1, 0);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKeywords.Size = new System.Drawing.Size(563, 41);
            this.txtKeywords.TabIndex = 5;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(9, 118);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(551, 17);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "如果您不想看到它，请 设置";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // SiteKeywordsFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 270);
            this.Controls.Add(this.splitContainer2);
            this.FontColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SiteKeywordsFrom";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "典藏";
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvKeyword;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
