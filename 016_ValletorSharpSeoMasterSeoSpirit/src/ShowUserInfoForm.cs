/*
 * A dialog that shows the last user's name, license type and expiry date, with one button that
 * opens the purchase address and one that closes the dialog with OK. The designer code lays out
 * the controls, and the constructor then fills the labels from UserMagr and Licence.
 */
using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;
using Valletor.SharpShooter.Core;
using MeasureSdaDb;
using WEF.Db;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class ShowUserInfoForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components = null;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnBuy;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.Label lblUsername;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private System.Windows.Forms.Label lblExpireDate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnBuy = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.lblExpireDate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnBuy
            // 
            this.btnBuy.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnBuy.Location = new System.Drawing.Point(116, 108);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(80, 24);
            this.btnBuy.TabIndex = 1;
            this.btnBuy.Text = "马上购买";
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // lblLicense
            // 
            this.lblLicense.AutoSize = true;
            this.lblLicense.BackColor = System.Drawing.Color.Transparent;
            this.lblLicense.Location = new System.Drawing.Point(24, 48);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(65, 12);
            this.lblLicense.TabIndex = 3;
            this.lblLicense.Text = "授权类型：";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.BackColor = System.Drawing.Color.Transparent;
            this.lblUsername.Location = new System.Drawing.Point(24, 20);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(41, 12);
            this.lblUsername.TabIndex = 2;
            this.lblUsername.Text = "用户名";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(204, 108);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblExpireDate
            // 
            this.lblExpireDate.AutoSize = true;
            this.lblExpireDate.BackColor = System.Drawing.Color.Transparent;
            this.lblExpireDate.Location = new System.Drawing.Point(24, 76);
            this.lblExpireDate.Name = "lblExpireDate";
            this.lblExpireDate.Size = new System.Drawing.Size(65, 12);
            this.lblExpireDate.TabIndex = 4;
            this.lblExpireDate.Text = "到期日期：";
            // 
            // ShowUserInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 144);
            this.Controls.Add(this.lblExpireDate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.btnBuy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowUserInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ShowUserInfoForm()
        {
            InitializeComponent();
            this.btnOK.Style = Crownwood.DotNetMagic.Common.VisualStyle.VS2005x;
            this.btnBuy.Style = Crownwood.DotNetMagic.Common.VisualStyle.VS2005x;
            this.Style = MeasureManager.Style;
            lblUsername.Text = UserMagr.LastUser;
            // The button caption picks one of two words depending on whether the current time is
            // past Constants.endTime.
            this.btnBuy.Text = "马上" + (DateTime.Now > Constants.endTime ? "购买" : "续时");
            // Both labels keep their designer prefix text and append the value, so the prefixes
            // set in InitializeComponent must stay.
            lblLicense.Text += Licence.GetLicenseString(UserMagr.LastUser);
            lblExpireDate.Text = lblExpireDate.Text + Licence.Instance.ExpireDate.ToString("yy/MM/dd");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the dialog when it was shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            Workspace.Measure.OpenURL(Licence.Instance.Buy);

            jk.EndForm();
        }

        private void btnFree_Click(object sender, EventArgs e)
        {
        }
    }
}
