using System;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Edits one URL template; "插入参数" adds a parameter of the chosen kind, set up in its editor,
	/// as {Name|settings}.
	/// </summary>
	public class NewUrlForm : Form
	{
		readonly TextBox txtUrl = new TextBox();
		readonly ComboBox cbParameters = new ComboBox();

		public NewUrlForm()
		{
			Panel panel = new Panel();
			txtUrl.Dock = DockStyle.Top;
			cbParameters.SetBounds(0, 26, 200, 21);
			cbParameters.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (IUrlParameter p in UrlParameterFactory.Instance.Parameters)
				cbParameters.Items.Add(p.Name);
			Button btnInsert = new Button();
			btnInsert.SetBounds(206, 25, 90, 23);
			btnInsert.Text = "插入参数";
			btnInsert.Click += BtnInsertClick;
			panel.Controls.AddRange(new Control[] { txtUrl, cbParameters, btnInsert });
			Dialogs.Layout(this, "URL", panel, true);
			Width = 560;
			Height = 130;
		}

		public string Url {
			get { return txtUrl.Text; }
			set { txtUrl.Text = value; }
		}

		void BtnInsertClick(object sender, EventArgs e)
		{
			IUrlParameter prototype = UrlParameterFactory.Instance.GetParameter(cbParameters.Text);
			if (prototype == null)
				return;
			IUrlParameter parameter = prototype.NewInstance();
			if (parameter.ShowEditor())
				txtUrl.SelectedText = "{" + parameter.Name + "|" + parameter.Serialize() + "}";
		}
	}
}
