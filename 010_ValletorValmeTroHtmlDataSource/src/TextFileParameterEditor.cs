using System;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Chooses the text file whose lines a TextFileParameter gives.
	/// </summary>
	public class TextFileParameterEditor : Form
	{
		readonly TextFileParameter parameter;
		readonly TextBox txtFilename = new TextBox();

		public TextFileParameterEditor(TextFileParameter parameter)
		{
			this.parameter = parameter;
			Panel panel = new Panel();
			txtFilename.SetBounds(0, 3, 400, 21);
			txtFilename.Text = parameter.Filename;
			Button btnBrowse = new Button();
			btnBrowse.SetBounds(406, 2, 40, 23);
			btnBrowse.Text = "...";
			btnBrowse.Click += BtnBrowseClick;
			panel.Controls.AddRange(new Control[] { txtFilename, btnBrowse });
			Dialogs.Layout(this, parameter.Name, panel, true);
			Width = 470;
			Height = 110;
		}

		void BtnBrowseClick(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			if (dialog.ShowDialog(this) == DialogResult.OK)
				txtFilename.Text = dialog.FileName;
		}

		protected override void OnClosed(EventArgs e)
		{
			if (DialogResult == DialogResult.OK)
				parameter.Filename = txtFilename.Text;
			base.OnClosed(e);
		}
	}
}
