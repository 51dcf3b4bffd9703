// Stands in for SharpDevelop: ICSharpCode.Core.MessageService (message boxes, questions, input box),
// handing on to ServiceManager.Instance.MessageService.
using System;
using ICSharpCode.Core.Services;

namespace ICSharpCode.Core
{
	public static class MessageService
	{
		static IMessageService Service { get { return ServiceManager.Instance.MessageService; } }

		public static void ShowError(string message)
		{
			Service.ShowError(StringParser.Parse(message));
		}

		public static void ShowError(Exception ex, string message)
		{
			ShowException(ex, message);
		}

		public static void ShowException(Exception ex, string message)
		{
			LoggingService.Error(message, ex);
			Service.ShowException(ex, StringParser.Parse(message));
		}

		public static void ShowWarning(string message)
		{
			Service.ShowWarning(StringParser.Parse(message));
		}

		public static bool AskQuestion(string question)
		{
			return AskQuestion(question, "Question");
		}

		public static bool AskQuestion(string question, string caption)
		{
			return Service.AskQuestion(StringParser.Parse(question), StringParser.Parse(caption));
		}

		/// <summary>Returns the text entered, or null when the user cancels.</summary>
		public static string ShowInputBox(string caption, string dialogText, string defaultValue)
		{
			return Service.ShowInputBox(StringParser.Parse(caption), StringParser.Parse(dialogText), defaultValue);
		}

		public static void ShowMessage(string message)
		{
			ShowMessage(message, "");
		}

		public static void ShowMessage(string message, string caption)
		{
			Service.ShowMessage(StringParser.Parse(message), StringParser.Parse(caption));
		}
	}
}
