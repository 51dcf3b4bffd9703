using System.Drawing;
using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Edits a tag data getter: where the element is, which attribute to read, the data field it
	/// goes to, and whether it runs after the submit.
	/// </summary>
	public class HtmlTagDataGetterEditor : Form
	{
		TextBox tagLocation = new TextBox();
		TextBox attributeName = new TextBox();
		TextBox fieldname = new TextBox();
		CheckBox afterSubmit = new CheckBox();

		public HtmlTagDataGetterEditor()
		{
			this.Text = "标签提取";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(360, 170);
			AddRow("标签位置", tagLocation, 10);
			AddRow("属性名", attributeName, 40);
			AddRow("存入字段", fieldname, 70);
			afterSubmit.Text = "提交后提取";
			afterSubmit.SetBounds(100, 100, 200, 20);
			this.Controls.Add(afterSubmit);
			AddButtons(this, 135);
		}

		void AddRow(string label, TextBox box, int top)
		{
			Label l = new Label();
			l.Text = label;
			l.SetBounds(10, top + 3, 85, 20);
			box.SetBounds(100, top, 250, 20);
			this.Controls.Add(l);
			this.Controls.Add(box);
		}

		internal static void AddButtons(Form form, int top)
		{
			Button ok = new Button();
			ok.Text = "确定";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(form.ClientSize.Width - 170, top, 75, 25);
			Button cancel = new Button();
			cancel.Text = "取消";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(form.ClientSize.Width - 85, top, 75, 25);
			form.Controls.Add(ok);
			form.Controls.Add(cancel);
			form.AcceptButton = ok;
			form.CancelButton = cancel;
		}

		public string TagLocation {
			get { return tagLocation.Text; }
			set { tagLocation.Text = value; }
		}

		public string AttributeName {
			get { return attributeName.Text; }
			set { attributeName.Text = value; }
		}

		public string Fieldname {
			get { return fieldname.Text; }
			set { fieldname.Text = value; }
		}

		public bool AfterSubmit {
			get { return afterSubmit.Checked; }
			set { afterSubmit.Checked = value; }
		}
	}
}
