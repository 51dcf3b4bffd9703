using ICSharpCode.Core;
using Valletor.ValmeTro.Core;
using System.Data.SQLite;
using System.Windows.Forms;
using Entities = Valletor.ValmeTro.Entities;

namespace Valletor.ValmeTro.SmartCollector{
   public class LogContentBinding : IContentBinding{
		public LogContentBinding()
			{
			}
			
			public bool CanCreateContent(IContent content){
				return true;
			}
			
			/// <summary>
			/// Always gives null, although CanCreateContent accepts every content.
			/// </summary>
			public ITaskViewContent CreateContent(IContent content){
				return null;
			}
	}
}
