// Stands in for SharpDevelop: ICSharpCode.Core.Services.ServiceManager, which holds the service that
// shows messages (a host or test may put another in its place).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ICSharpCode.Core.Services
{
	public interface IMessageService
	{
		void ShowError(string message);
		void ShowException(Exception ex, string message);
		void ShowWarning(string message);
		bool AskQuestion(string question, string caption);
		string ShowInputBox(string caption, string dialogText, string defaultValue);
		void ShowMessage(string message, string caption);
	}

	public class ServiceManager
	{
		static ServiceManager instance = new ServiceManager();

		public static ServiceManager Instance {
			get { return instance; }
			set { instance = value ?? new ServiceManager(); }
		}

		IMessageService messageService = new WinFormsMessageService();

		public virtual IMessageService MessageService {
			get { return messageService; }
			set { messageService = value; }
		}
	}

	/// <summary>Shows the messages in Windows Forms message boxes over the main window.</summary>
	public class WinFormsMessageService : IMessageService
	{
		/// <summary>The window the boxes belong to (the workbench sets it).</summary>
		public static IWin32Window DialogOwner { get; set; }

		public void ShowError(string message)
		{
			MessageBox.Show(DialogOwner, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ShowException(Exception ex, string message)
		{
			MessageBox.Show(DialogOwner, (message == null ? "" : message + Environment.NewLine) + ex, "Exception",
			                MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ShowWarning(string message)
		{
			MessageBox.Show(DialogOwner, message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public bool AskQuestion(string question, string caption)
		{
			return MessageBox.Show(DialogOwner, question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public void ShowMessage(string message, string caption)
		{
			MessageBox.Show(DialogOwner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public string ShowInputBox(string caption, string dialogText, string defaultValue)
		{
			using (Form form = new Form()) {
				form.Text = caption;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.MinimizeBox = form.MaximizeBox = false;
				form.ClientSize = new Size(360, 100);
				Label label = new Label { Text = dialogText, Location = new Point(10, 10), AutoSize = true };
				TextBox box = new TextBox { Text = defaultValue, Location = new Point(10, 35), Width = 340 };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, 66) };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 66) };
				form.Controls.AddRange(new Control[] { label, box, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return form.ShowDialog(DialogOwner) == DialogResult.OK ? box.Text : null;
			}
		}
	}
}
