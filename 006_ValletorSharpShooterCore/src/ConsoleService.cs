using System;

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// The shared output console: each line is printed under its category ("日志" for the web-form
	/// runner's log).
	/// </summary>
	public class ConsoleService
	{
		static ConsoleService instance = new ConsoleService();

		public static ConsoleService Instance {
			get { return instance; }
		}

		public void PrintLine(string category, string line)
		{
			Console.WriteLine("[" + category + "] " + line);
		}
	}
}
