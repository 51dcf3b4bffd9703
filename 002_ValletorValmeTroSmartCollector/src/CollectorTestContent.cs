using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// Content of the collector test view: its log and the document shown.
	/// </summary>
	public class CollectorTestContent : IContent
	{
		public CollectorTestContent()
		{ }

		/// <summary>
		/// 测试日志与显示它的浏览器；正在显示的文章
		/// </summary>
		public CollectLogger TestLog;
		public WebBrowser testLogVC;
		public NewsDocument curdoc;

		public CollectLogger Log
		{
			get
			{
				TestLog.View = testLogVC;
				return TestLog;
			}
		}

		public string ContentType
		{
			get { return Valletor.ValmeTro.SmartCollector.Constants.DISPLAY_TEST; }
		}
	}
}
