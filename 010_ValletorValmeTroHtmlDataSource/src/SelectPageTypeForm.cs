using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Asks the kind and the name of a new page.
	/// </summary>
	public class SelectPageTypeForm : Form
	{
		readonly ListBox lbTypes = new ListBox();
		readonly TextBox txtName = new TextBox();

		public SelectPageTypeForm()
		{
			Panel panel = new Panel();
			txtName.Dock = DockStyle.Top;
			txtName.Text = "Page";
			lbTypes.Dock = DockStyle.Fill;
			lbTypes.Items.Add(new PageType("内容页", new HtmlContentPage()));
			lbTypes.Items.Add(new PageType("URL列表页", new HtmlUrlListPage()));
			lbTypes.Items.Add(new PageType("页面", new HtmlPage()));
			lbTypes.SelectedIndex = 0;
			panel.Controls.Add(lbTypes);
			panel.Controls.Add(txtName);
			Dialogs.Layout(this, "新建页面", panel, true);
		}

		/// <summary>
		/// A new page of the chosen kind with the name entered.
		/// </summary>
		public HtmlPage Page {
			get {
				HtmlPage page = ((PageType)lbTypes.SelectedItem).Prototype.NewInstance();
				page.Name = txtName.Text;
				return page;
			}
		}

		class PageType
		{
			public readonly string Text;
			public readonly HtmlPage Prototype;

			public PageType(string text, HtmlPage prototype)
			{
				Text = text;
				Prototype = prototype;
			}

			public override string ToString()
			{
				return Text;
			}
		}
	}
}
