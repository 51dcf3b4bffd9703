using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// The browser pad's control: one tab per job, each holding the browser that job's runner
	/// drives. Asking again for the same id hands back that tab's browser.
	/// </summary>
	public class WebBrowserPadControl : UserControl, IBrowserContianer
	{
		TabControl tabs = new TabControl();

		public WebBrowserPadControl()
		{
			tabs.Dock = DockStyle.Fill;
			this.Controls.Add(tabs);
		}

		public WebBrowser CreateBrowser(string id, string text)
		{
			TabPage page = tabs.TabPages[id];
			if (page == null) {
				page = new TabPage(text);
				page.Name = id;
				WebBrowser browser = new ShooterWebBrowser();
				browser.Dock = DockStyle.Fill;
				page.Controls.Add(browser);
				tabs.TabPages.Add(page);
			}
			tabs.SelectedTab = page;
			return (WebBrowser)page.Controls[0];
		}
	}
}
