using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Shows a captcha image and takes the code the user reads from it. When the given seconds
	/// pass without an answer the dialog closes as cancelled.
	/// </summary>
	public class ValidCodeImageForm : Form
	{
		PictureBox picture = new PictureBox();
		TextBox code = new TextBox();
		Timer timer = new Timer();
		int secondsLeft;

		public ValidCodeImageForm(Image img, int seconds)
		{
			this.Text = "请输入校验码";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ClientSize = new Size(260, 150);
			picture.Image = img;
			picture.SizeMode = PictureBoxSizeMode.CenterImage;
			picture.SetBounds(10, 10, 240, 60);
			code.SetBounds(10, 80, 240, 20);
			this.Controls.Add(picture);
			this.Controls.Add(code);
			HtmlTagDataGetterEditor.AddButtons(this, 115);

			secondsLeft = seconds;
			timer.Interval = 1000;
			timer.Tick += timer_Tick;
			timer.Start();
		}

		void timer_Tick(object sender, EventArgs e)
		{
			secondsLeft--;
			this.Text = "请输入校验码 (" + secondsLeft + ")";
			if (secondsLeft <= 0) {
				timer.Stop();
				this.DialogResult = DialogResult.Cancel;
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			timer.Stop();
			base.OnFormClosed(e);
		}

		public string Validcode {
			get { return code.Text; }
		}
	}
}
