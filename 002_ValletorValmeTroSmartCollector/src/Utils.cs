using System;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.SmartCollector.Utils
{
	public static class StringExtensions
	{
		public static bool IsNotNull(this string s)
		{
			return !string.IsNullOrEmpty(s);
		}

		/// <summary>
		/// 转为日期，无法转换时取 def
		/// </summary>
		public static DateTime ToDate(this string s, DateTime def)
		{
			DateTime d;
			return DateTime.TryParse(s, out d) ? d : def;
		}
	}

	public static class LogUtil
	{
		public static void Info(string message)
		{
			LoggingService.Info(message);
		}
	}
}
