/*
 * Shows a fixed-size, centered notice dialog. Both of its buttons close it, and Recharge then
 * passes a page URL from OnlineLoginForm.GetWebUrl to Process.Start. A checked cbNoWarn makes
 * either button set both the static Nowarn flag and Global.Config.NoNotice to true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.ValmeTro.Share;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;
using System.Diagnostics;
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class OldUserForm :DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private Label lblInfo;
        private ButtonWithStyle btnOK;
        private Timer timer1;
        private Label lblScore;
        private CheckBox cbNoWarn;
        private ButtonWithStyle btnRecharge;
        private Label lblRegdate;

        /// <summary>
        /// Static, so every instance shares the flag for the life of the process; the buttons only
        /// ever set it to true, and never reset it.
        /// </summary>
        public static bool Nowarn { get; set; }
        public OldUserForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbNoWarn.Checked)
                Global.Config.NoNotice = OldUserForm.Nowarn=true;
            this.Close();
        }


        private void btnRecharge_Click(object sender, EventArgs e)
        {
            if (cbNoWarn.Checked)
                Global.Config.NoNotice = OldUserForm.Nowarn = true;
            this.Close();
            Process.Start(new OnlineLoginForm(false, false).GetWebUrl("Substation/ShowRechargePage.aspx"));
        }

        /// <summary>
        /// Disposing components also disposes timer1, which was created inside that container.
        /// </summary>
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
            this.lblRegdate = new Label();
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
            // lblRegdate
            // 
            this.lblRegdate.AutoSize = true;
            this.lblRegdate.Name = "lblRegdate";
            this.lblRegdate.TabIndex = 5;
            // 
            // OldUserForm
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblRegdate);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.cbNoWarn);
            this.Controls.Add(this.lblScore);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OldUserForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
