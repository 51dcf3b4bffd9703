namespace Valletor.SharpSeoMaster.SeoSpirit
{
    partial class StringInputForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.Location = new System.Drawing.Point(8, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(416, 23);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "请输入：";
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Location = new System.Drawing.Point(8, 32);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(416, 20);
            this.txtValue.TabIndex = 1;
            // 
            // btnCanel
            // 
            this.btnCanel.BackColor = System.Drawing.Color.Transparent;
            this.btnCanel.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnCanel.Location = new System.Drawing.Point(271, 74);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(75, 23);
            this.btnCanel.TabIndex = 3;
            this.btnCanel.Text = "取消";
            this.btnCanel.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.OfficeMix;
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnOK.Location = new System.Drawing.Point(178, 74);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确认";
            this.btnOK.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.OfficeMix;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // StringInputForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(432, 102);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(432, 148);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(432, 103);
            this.Name = "StringInputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请输入";
            this.VisualStyle = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion

        private System.Windows.Forms.Label lblInfo;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private System.Windows.Forms.TextBox txtValue;
    }
}
