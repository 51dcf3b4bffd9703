// Stands in for SharpDevelop: the output pad (CompilerMessageView), a read-only text the program
// appends lines to.
using System;
using System.Windows.Forms;

namespace ICSharpCode.SharpDevelop.Gui
{
	public class CompilerMessageView : AbstractPadContent
	{
		readonly TextBox textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

		public CompilerMessageView()
		{
			Instance = this;
		}

		public static CompilerMessageView Instance { get; private set; }

		public override Control Control { get { return textBox; } }

		public void AppendLine(string text)
		{
			if (textBox.IsHandleCreated && textBox.InvokeRequired) {
				textBox.BeginInvoke(new Action<string>(AppendLine), text);
				return;
			}
			textBox.AppendText(text + Environment.NewLine);
		}
	}
}
