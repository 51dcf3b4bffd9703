using System.Drawing;
using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Edits a block data getter: the block's start and end marks (on a copy, so Cancel leaves the
	/// getter's own location alone), the data field it goes to, and whether it runs after the submit.
	/// </summary>
	public class HtmlBlockDataGetterEditor : Form
	{
		PropertyGrid location = new PropertyGrid();
		TextBox fieldName = new TextBox();
		CheckBox afterSubmit = new CheckBox();
		HtmlBlockLocation blockLocation;

		public HtmlBlockDataGetterEditor()
		{
			this.Text = "内容块提取";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(360, 330);
			location.SetBounds(10, 10, 340, 220);
			location.ToolbarVisible = false;
			this.Controls.Add(location);
			Label l = new Label();
			l.Text = "存入字段";
			l.SetBounds(10, 243, 85, 20);
			fieldName.SetBounds(100, 240, 250, 20);
			afterSubmit.Text = "提交后提取";
			afterSubmit.SetBounds(100, 268, 200, 20);
			this.Controls.Add(l);
			this.Controls.Add(fieldName);
			this.Controls.Add(afterSubmit);
			HtmlTagDataGetterEditor.AddButtons(this, 295);
		}

		public HtmlBlockLocation BlockLocation {
			get { return blockLocation; }
			set {
				blockLocation = value == null ? new HtmlBlockLocation() : (HtmlBlockLocation)value.Clone();
				location.SelectedObject = blockLocation;
			}
		}

		public string FieldName {
			get { return fieldName.Text; }
			set { fieldName.Text = value; }
		}

		public bool AfterSubmit {
			get { return afterSubmit.Checked; }
			set { afterSubmit.Checked = value; }
		}
	}
}
