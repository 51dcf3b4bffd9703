namespace Valletor.ValmeTro.DataStore
{
	partial class DatabaseViewControl
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tcEntities = new System.Windows.Forms.TabControl();
			this.txtConnectionString = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnGetConnection = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtPluginClass = new System.Windows.Forms.TextBox();
			this.btnSetPlugin = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tcEntities
			// 
			this.tcEntities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tcEntities.Location = new System.Drawing.Point(3, 100);
			this.tcEntities.Name = "tcEntities";
			this.tcEntities.SelectedIndex = 0;
			this.tcEntities.Size = new System.Drawing.Size(670, 338);
			this.tcEntities.TabIndex = 1;
			// 
			// txtConnectionString
			// 
			this.txtConnectionString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtConnectionString.Location = new System.Drawing.Point(73, 16);
			this.txtConnectionString.Name = "txtConnectionString";
			this.txtConnectionString.Size = new System.Drawing.Size(563, 21);
			this.txtConnectionString.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 18);
			this.label1.TabIndex = 3;
			this.label1.Text = "${res:_ValmeTro.Dialog.DatabaseViewControl.Label1}";
			// 
			// btnGetConnection
			// 
			this.btnGetConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGetConnection.Location = new System.Drawing.Point(642, 14);
			this.btnGetConnection.Name = "btnGetConnection";
			this.btnGetConnection.Size = new System.Drawing.Size(31, 23);
			this.btnGetConnection.TabIndex = 4;
			this.btnGetConnection.Text = "...";
			this.btnGetConnection.UseVisualStyleBackColor = true;
			this.btnGetConnection.Click += new System.EventHandler(this.BtnGetConnectionClick);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(73, 44);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(103, 23);
			this.btnRefresh.TabIndex = 5;
			this.btnRefresh.Text = "${res:_ValmeTro.Dialog.DatabaseViewControl.Button1}";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.BtnRefreshClick);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(194, 44);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 18);
			this.label2.TabIndex = 7;
			this.label2.Text = "${res:_ValmeTro.Dialog.DatabaseViewControl.Label2}";
			// 
			// txtPluginClass
			// 
			this.txtPluginClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPluginClass.Location = new System.Drawing.Point(73, 73);
			this.txtPluginClass.Name = "txtPluginClass";
			this.txtPluginClass.Size = new System.Drawing.Size(563, 21);
			this.txtPluginClass.TabIndex = 8;
			// 
			// btnSetPlugin
			// 
			this.btnSetPlugin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetPlugin.Location = new System.Drawing.Point(642, 71);
			this.btnSetPlugin.Name = "btnSetPlugin";
			this.btnSetPlugin.Size = new System.Drawing.Size(31, 23);
			this.btnSetPlugin.TabIndex = 9;
			this.btnSetPlugin.Text = "...";
			this.btnSetPlugin.Click += new System.EventHandler(this.BtnSetPluginClick);
			this.btnSetPlugin.UseVisualStyleBackColor = true;
			// 
			// DatabaseViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnSetPlugin);
			this.Controls.Add(this.txtPluginClass);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnGetConnection);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtConnectionString);
			this.Controls.Add(this.tcEntities);
			this.Name = "DatabaseViewControl";
			this.Size = new System.Drawing.Size(676, 441);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.Button btnSetPlugin;
		private System.Windows.Forms.TextBox txtPluginClass;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.TextBox txtConnectionString;
		private System.Windows.Forms.Button btnGetConnection;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabControl tcEntities;
	}
}
