using ICSharpCode.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 错误记录，写入工作台日志
	/// </summary>
	public static class Tracer
	{
		public static void Error(string message)
		{
			LoggingService.Error(message);
		}
	}

	/// <summary>
	/// 随机浏览器标识
	/// </summary>
	public class UAManager
	{
		private static readonly UAManager instance = new UAManager();
		private readonly System.Random random = new System.Random();
		private readonly string[] agents =
		{
			HttpService.DefaultAgent,
			"Mozilla/5.0 (Windows NT 6.1; rv:40.0) Gecko/20100101 Firefox/40.0",
			"Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/45.0 Safari/537.36"
		};

		public static UAManager Instance
		{
			get { return instance; }
		}

		public string GetRandomUserAgent()
		{
			lock (random)
			{
				return agents[random.Next(agents.Length)];
			}
		}
	}
}
