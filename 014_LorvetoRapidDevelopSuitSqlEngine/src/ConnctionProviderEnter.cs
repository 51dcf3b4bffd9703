using System;
using System.Windows.Forms;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// Dialog that takes a database connection: the connection string, or a SQLite file chosen
	/// with "...".
	/// </summary>
	public class ConnctionProviderEnter : Form
	{
		readonly TextBox _txtConnectionString = new TextBox();

		public ConnctionProviderEnter()
		{
			Text = "数据库连接";
			ClientSize = new System.Drawing.Size(460, 70);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			_txtConnectionString.SetBounds(8, 8, 400, 21);
			_txtConnectionString.Text = "Data Source=";
			Button btnFile = new Button();
			btnFile.SetBounds(414, 7, 38, 23);
			btnFile.Text = "...";
			btnFile.Click += BtnFileClick;
			Button btnOK = new Button();
			btnOK.SetBounds(296, 38, 75, 23);
			btnOK.Text = "确定";
			btnOK.DialogResult = DialogResult.OK;
			Button btnCancel = new Button();
			btnCancel.SetBounds(377, 38, 75, 23);
			btnCancel.Text = "取消";
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { _txtConnectionString, btnFile, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		void BtnFileClick(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.CheckFileExists = false;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				_txtConnectionString.Text = "Data Source=" + dialog.FileName;
		}

		/// <summary>
		/// The connection entered, or null when cancelled.
		/// </summary>
		public static DataSourceItem GetDatasourceItem()
		{
			using (ConnctionProviderEnter form = new ConnctionProviderEnter())
			{
				if (form.ShowDialog() != DialogResult.OK)
					return null;
				DataSourceItem item = new DataSourceItem();
				item.ConnectionString = form._txtConnectionString.Text;
				return item;
			}
		}
	}
}
