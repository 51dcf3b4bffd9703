using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 编写或编辑一篇文章：标题与正文
	/// </summary>
	public class ArticleDialog : Form
	{
		private readonly TextBox txtTitle = new TextBox { Name = "txtTitle", Dock = DockStyle.Top };
		private readonly TextBox txtContent = new TextBox { Name = "txtContent", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both };
		private readonly NewsDocument document;

		public ArticleDialog() : this(null)
		{
		}

		public ArticleDialog(NewsDocument doc)
		{
			document = doc ?? new NewsDocument { Url = "draft:" + Guid.NewGuid().ToString("N"), Keyword = "" };
			Text = "文章";
			ClientSize = new Size(600, 420);
			txtTitle.Text = document.Title;
			txtContent.Text = document.Content;
			Button btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
			btnOK.Click += delegate
			{
				document.Title = txtTitle.Text;
				document.Content = txtContent.Text;
				DialogResult = DialogResult.OK;
			};
			Controls.Add(txtContent);
			Controls.Add(txtTitle);
			Controls.Add(btnOK);
		}

		public NewsDocument Document
		{
			get { return document; }
		}
	}

	/// <summary>
	/// 显示一段文字
	/// </summary>
	public class AlertDialog : Form
	{
		private readonly TextBox txtBody = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

		public AlertDialog(string title)
		{
			Text = title;
			ClientSize = new Size(420, 200);
			Controls.Add(txtBody);
			Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(btnOK);
			AcceptButton = btnOK;
		}

		public string Body
		{
			get { return txtBody.Text; }
			set { txtBody.Text = value; }
		}
	}

	/// <summary>
	/// 采集来源网站的浏览器，PluginSinglePageSetting 在其中显示网站首页
	/// </summary>
	public static class PluginWeb
	{
		private static WebBrowser browser;

		public static WebBrowser Browser
		{
			get
			{
				if (browser == null || browser.IsDisposed)
					browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
				return browser;
			}
		}

		public static void Dispose()
		{
			if (browser != null)
			{
				browser.Dispose();
				browser = null;
			}
		}
	}

	/// <summary>
	/// 为来源网站设定文章页地址规则（正则）
	/// </summary>
	public class PluginSinglePageSetting : Form
	{
		private readonly TextBox txtRule = new TextBox { Name = "txtRule", Dock = DockStyle.Top };

		public PluginSinglePageSetting(string name, string host, string protocol)
		{
			Text = "文章页地址规则：" + name;
			ClientSize = new Size(640, 480);
			Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(PluginWeb.Browser);
			Controls.Add(txtRule);
			Controls.Add(btnOK);
			PluginWeb.Browser.Navigate(protocol + host);
		}

		public string UrlList
		{
			get { return txtRule.Text.Trim(); }
		}
	}

	/// <summary>
	/// 编辑来源地址的文章页规则
	/// </summary>
	public class CollectSourceRange : Form
	{
		private readonly TextBox txtRule = new TextBox { Name = "txtRule", Dock = DockStyle.Top };

		public CollectSourceRange(string url, string regex)
		{
			Text = "采集来源：" + url;
			ClientSize = new Size(480, 90);
			txtRule.Text = regex;
			Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(txtRule);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
		}

		public string RegexRule
		{
			get { return txtRule.Text.Trim(); }
		}
	}
}
