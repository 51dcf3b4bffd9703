/*
 * Shows a fixed-size, centered dialog that closes on OK or Recharge; Recharge then passes a page
 * URL from OnlineLoginForm.GetWebUrl to Process.Start. A checked cbNoWarn makes both closing
 * buttons set the static Nowarn flag and Global.Config.NoNotice to true, and nothing here sets
 * them back to false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpUpdate;
using Valletor.SharpSeoMaster.SeoExpert;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.SharpSeoMaster.Share;
using Valletor.ValmeTro.Share;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class RechargeForm : DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private Label lblInfo;
        private ButtonWithStyle btnOK;
        private Timer timer1;
        private Label lblScore;
        private CheckBox cbNoWarn;
        private ButtonWithStyle btnRecharge;

        public static bool Nowarn { get; set; }
        public RechargeForm()
        {
            InitializeComponent();
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbNoWarn.Checked)
                Global.Config.NoNotice = RechargeForm.Nowarn=true;
            this.Close();
        }

        /// <summary>
        /// Opens the URL returned by GetBuyUrl(7), but unlike the other handlers it neither closes
        /// the form nor reads cbNoWarn.
        /// </summary>
        private void btnBuy_Click(object sender, EventArgs e)
        {
            Process.Start(new OnlineLoginForm(false, false).GetBuyUrl(7));
        }

        private void btnRecharge_Click(object sender, EventArgs e)
        {
            if (cbNoWarn.Checked)
                Global.Config.NoNotice = RechargeForm.Nowarn=true;
            this.Close();
            // The URL comes from a new OnlineLoginForm built with both constructor flags false,
            // and is built only after the dialog has been closed.
            string url = new OnlineLoginForm(false, false).GetWebUrl("Check", "Default.aspx");
            Process.Start(url);
        }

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
            this.components = new System.ComponentModel.Container();
            this.lblInfo = new Label();
            this.btnOK = new ButtonWithStyle();
            this.timer1 = new Timer(this.components);
            this.lblScore = new Label();
            this.cbNoWarn = new CheckBox();
            this.btnRecharge = new ButtonWithStyle();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblScore
            // 
            this.lblScore.AutoSize = true;
            this.lblScore.Name = "lblScore";
            this.lblScore.TabIndex = 2;
            // 
            // cbNoWarn
            // 
            this.cbNoWarn.AutoSize = true;
            this.cbNoWarn.Name = "cbNoWarn";
            this.cbNoWarn.TabIndex = 3;
            this.cbNoWarn.UseVisualStyleBackColor = true;
            // 
            // btnRecharge
            // 
            this.btnRecharge.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.TabIndex = 4;
            this.btnRecharge.Click += new EventHandler(this.btnRecharge_Click);
            // 
            // RechargeForm
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.cbNoWarn);
            this.Controls.Add(this.lblScore);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RechargeForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
