/*
 * A modal dialog for editing a site's keyword list as plain text, one keyword a line. The
 * constructor fills the text box from ToolForm.SiteKeywords for the given site. OK stores the
 * trimmed text as site.Keywordlist, saves the site manager, calls AddSiteMeasures and closes with
 * DialogResult.OK. Cancel closes with DialogResult.Cancel. With a null site the box starts empty
 * and OK stores nothing.
 */
using System;
using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class KeywordManagerForm : DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private System.Windows.Forms.TextBox txtKeywords;
        /// <summary>
        /// May be null; the dialog then only reports which button was pressed.
        /// </summary>
        private readonly SiteInfo site;

        public KeywordManagerForm(SiteInfo site)
        {
            this.InitializeComponent();
            this.site = site;
            foreach (string k in site == null ? new System.Collections.Generic.List<string>() : ToolForm.SiteKeywords(site))
            {
                this.txtKeywords.Text +=k+"\r\n";
            }
            // Removes the line break the loop leaves after the last keyword, so "a\r\nb\r\n"
            // becomes "a\r\nb".
            this.txtKeywords.Text = this.txtKeywords.Text.Trim();
        }

        /// <summary>
        /// The keywords as edited, one a line.
        /// </summary>
        public string Keywords
        {
            get { return this.txtKeywords.Text.Trim(); }
        }

        /// <summary>
        /// Keeps the edited keywords as the site's own and adds the measures each new keyword needs.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (site != null)
            {
                site.Keywordlist = this.Keywords;
                // The new list is saved before measures are added for it.
                Program.MainForm.StatForm.SiteManager.Save();
                Program.MainForm.StatForm.DataPreparer.AddSiteMeasures(site);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from the finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnCanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "请输入网站背景关键词：";
            // 
            // btnCanel
            // 
            this.btnCanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCanel.Location = new System.Drawing.Point(255, 290);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(75, 24);
            this.btnCanel.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.btnCanel.TabIndex = 2;
            this.btnCanel.Text = "取消";
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(174, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtKeywords
            // 
            this.txtKeywords.Location = new System.Drawing.Point(9, 39);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.Size = new System.Drawing.Size(346, 238);
            this.txtKeywords.TabIndex = 1;
            // 
            // KeywordManagerForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 17);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCanel;
            this.ClientSize = new System.Drawing.Size(366, 323);
            this.ControlBox = false;
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtKeywords);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeywordManagerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007;
            this.Text = "网站背景关键词";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.btnCanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
