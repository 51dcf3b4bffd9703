using System;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// The shared output console: each line is printed under its category ("日志" for the web-form
	/// runner's log), on the standard output and in the workbench's output pad once it is open.
	/// </summary>
	public class ConsoleService
	{
		static ConsoleService instance = new ConsoleService();

		public static ConsoleService Instance {
			get { return instance; }
		}

		public void PrintLine(string category, string line)
		{
			string text = "[" + category + "] " + line;
			Console.WriteLine(text);
			if (CompilerMessageView.Instance != null) {
				CompilerMessageView.Instance.AppendLine(text);
			}
		}
	}
}
