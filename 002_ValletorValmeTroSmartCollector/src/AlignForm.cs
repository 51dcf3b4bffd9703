using System.Drawing;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 选择要设计的采集源：列表页（文章链接）或内容页（文章正文）
	/// </summary>
	public class AlignForm : Form
	{
		public static readonly AlignForm switchDialog = new AlignForm();
		private readonly RadioButton rbList = new RadioButton { Name = "rbList", Text = "列表页：从页面取文章链接", Checked = true, Location = new Point(20, 15), Width = 300 };
		private readonly RadioButton rbContent = new RadioButton { Name = "rbContent", Text = "内容页：从页面取文章正文", Location = new Point(20, 45), Width = 300 };

		public AlignForm()
		{
			Text = "文章采集源设计器";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(340, 120);
			Button btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new Point(160, 80) };
			Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(245, 80) };
			Controls.AddRange(new Control[] { rbList, rbContent, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// 所选种类的新采集源页面
		/// </summary>
		public IContent CreatePage()
		{
			if (rbList.Checked)
				return new HtmlUrlListPage();
			return new HtmlContentPage();
		}
	}
}
