using System;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	public static class WmessageBox
	{
		public static void Error(string msg, string caption)
		{
			MessageService.ShowError(msg);
		}

		public static void Error(string msg, string caption, Exception ex)
		{
			MessageService.ShowError(ex, msg);
		}
	}
}
