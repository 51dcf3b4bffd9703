// Stands in for SharpDevelop: ICSharpCode.Core.LoggingService, writing log lines to the trace listeners
// and the error console.
using System;
using System.Diagnostics;

namespace ICSharpCode.Core
{
	public static class LoggingService
	{
		static void Write(string level, object message, Exception exception)
		{
			string line = DateTime.Now.ToString("HH:mm:ss") + " " + level + " " + message;
			if (exception != null) line += Environment.NewLine + exception;
			Trace.WriteLine(line);
			Console.Error.WriteLine(line);
		}

		public static void Debug(object message) { Write("DEBUG", message, null); }
		public static void Info(object message) { Write("INFO", message, null); }
		public static void Warn(object message) { Write("WARN", message, null); }
		public static void Warn(object message, Exception exception) { Write("WARN", message, exception); }
		public static void Error(object message) { Write("ERROR", message, null); }
		public static void Error(object message, Exception exception) { Write("ERROR", message, exception); }
	}
}
