using System.Collections.Generic;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// What a page fetch runs in: the row of the upper level that led to it, the thread that
	/// fetched the upper page, and the parameters of its URL (the URL first, then the values the
	/// URL template was filled with).
	/// </summary>
	public class ThreadContext
	{
		Dictionary<string, string> row = new Dictionary<string, string>();
		ITaskThread parentThread;
		List<string> parameters = new List<string>();

		public Dictionary<string, string> Row {
			get { return row; }
			set { row = value; }
		}

		public ITaskThread ParentThread {
			get { return parentThread; }
			set { parentThread = value; }
		}

		public List<string> Parameters {
			get { return parameters; }
			set { parameters = value; }
		}
	}
}
