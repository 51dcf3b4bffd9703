// Stands in for SharpDevelop: ICSharpCode.TextEditor.TextEditorControl, here a plain multi-line text box
// (the display options are kept but draw nothing).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor
{
	public class TextEditorControl : UserControl
	{
		readonly TextBox textBox = new TextBox {
			Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
			AcceptsTab = true, AcceptsReturn = true, MaxLength = 0, Font = new Font(FontFamily.GenericMonospace, 9f)
		};

		public TextEditorControl()
		{
			Controls.Add(textBox);
			textBox.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
		}

		public override string Text {
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		public bool ShowEOLMarkers { get; set; }
		public bool ShowHRuler { get; set; }
		public bool ShowSpaces { get; set; }
		public bool ShowTabs { get; set; }
		public bool ShowVRuler { get; set; }
	}
}

namespace ICSharpCode.SharpDevelop.DefaultEditor.Gui.Editor
{
	public interface ITextEditorControlProvider
	{
		ICSharpCode.TextEditor.TextEditorControl TextEditorControl { get; }
	}
}
