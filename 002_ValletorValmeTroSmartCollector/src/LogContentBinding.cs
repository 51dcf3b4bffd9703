/*
 * Lets the host create views for log items: it accepts only LogContent instances and wraps each in
 * a new LogViewContent.
 */
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector{
   public class LogContentBinding : IContentBinding{
		public LogContentBinding()
			{
			}
			
			public bool CanCreateContent(IContent content){
				return content is LogContent;
			}
			
			public ITaskViewContent CreateContent(IContent content){
				return new LogViewContent(content);
			}
	}
}
