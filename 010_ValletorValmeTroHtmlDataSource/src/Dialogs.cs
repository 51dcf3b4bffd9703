using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public delegate void ConfirmEditHandler(HtmlXmlBlockItem item, int index);

	/// <summary>
	/// Lays a dialog out as its main control over a row of OK / Cancel buttons.
	/// </summary>
	static class Dialogs
	{
		public static void Layout(Form form, string title, Control main, bool withCancel)
		{
			form.Text = title;
			form.StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			if (withCancel) {
				Button cancel = new Button();
				cancel.Text = "取消";
				cancel.DialogResult = DialogResult.Cancel;
				buttons.Controls.Add(cancel);
				form.CancelButton = cancel;
			}
			Button ok = new Button();
			ok.Text = "确定";
			ok.DialogResult = DialogResult.OK;
			buttons.Controls.Add(ok);
			main.Dock = DockStyle.Fill;
			form.Controls.Add(main);
			form.Controls.Add(buttons);
		}
	}
}
