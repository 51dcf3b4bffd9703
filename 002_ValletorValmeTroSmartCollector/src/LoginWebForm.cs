using System;
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 在网页中登录，取得登录后的 cookie
	/// </summary>
	public class LoginWebForm : Form
	{
		private readonly TextBox txtUrl = new TextBox { Dock = DockStyle.Top };
		private readonly WebBrowser webBrowser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
		private readonly Button btnOK = new Button { Text = "已登录，取cookie", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

		public LoginWebForm()
		{
			Text = "登录";
			Width = 800;
			Height = 600;
			txtUrl.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter && txtUrl.Text != "")
					webBrowser.Navigate(txtUrl.Text);
			};
			Controls.Add(webBrowser);
			Controls.Add(txtUrl);
			Controls.Add(btnOK);
		}

		public string Cookie
		{
			get { return webBrowser.Document == null ? "" : webBrowser.Document.Cookie; }
		}
	}
}
