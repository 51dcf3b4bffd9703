using System.Drawing;
using System.Windows.Forms;


namespace Valletor.ValmeTro.SmartCollector
{
	partial class RegisterDeviceIDForm
	{
		System.ComponentModel.IContainer components;
		TextBox txtDeviceID = new TextBox();
		Button btnOK = new Button();
		private Label lblInfo;
		private LinkLabel lnkUrl;
		private Label label1;
		GroupBox groupBox1 = new GroupBox();
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.lnkUrl = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtDeviceID
			// 
			txtDeviceID.Location = new Point(13, 225);
			txtDeviceID.Name = "txtDeviceID";
			txtDeviceID.Size = new Size(425, 21);
			txtDeviceID.TabIndex = 0;
			// 
			// btnOK
			// 
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(202, 285);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 1;
			btnOK.Text = "开始使用";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += delegate { SmartCollectorPad.DeviceID = txtDeviceID.Text.Trim(); SmartCollectorPad.OpenOrCreate(); };
			// 
			// lblInfo
			// 
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblInfo.AutoSize = true;
			this.lblInfo.Location = new System.Drawing.Point(11, 20);
			this.lblInfo.MaximumSize = new System.Drawing.Size(425, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(287, 96);
			this.lblInfo.TabIndex = 2;
			this.lblInfo.Text = "感谢您使用Sitefarm智能采集器！Sitefarm智能采集器现在完全免费，但需要您先完成如下操作：\r\n1、注册一个Sitefarm网站（www.sitefarm.example/user/register.aspx）；\r\n2、完成用户注册并激活您的账户；\r\n3、替换Sitefarm网站使用协议；\r\n4、将您的网站的RSS1.0聚合服务器通信地址设置为：";
			// 
			// lnkUrl
			// 
			this.lnkUrl.AutoSize = true;
			this.lnkUrl.Location = new System.Drawing.Point(79, 115);
			this.lnkUrl.Name = "lnkUrl";
			this.lnkUrl.Size = new System.Drawing.Size(179, 12);
			this.lnkUrl.TabIndex = 3;
			this.lnkUrl.TabStop = true;
			this.lnkUrl.Text = "www.sitefarm.example/SoftService/RDF.ashx";
			this.lnkUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label1
			// 
			this.label1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 159);
			this.label1.MaximumSize = new System.Drawing.Size(425, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(377, 24);
			this.label1.TabIndex = 4;
			this.label1.Text = "请输入您的设备id（摁住Alt键的同时鼠标左键单击发布日志——设备管理——详细信息）\r\n并将上述工作全部完成后，点击开始使用按钮，开始使用Sitefarm智能采集器！";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 200);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "软件使用引导";
			// 
			// SetDeviceIDForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(452, 312);
			this.Controls.Add(this.lnkUrl);
			this.Controls.Add(this.label1);
			this.Controls.Add(btnOK);
			this.Controls.Add(txtDeviceID);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetDeviceIDForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "欢迎使用Sitefarm智能采集器";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
