using System.Windows.Forms;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// Description of CollectorTestViewContent.
	/// </summary>
	public class CollectorTestViewContent : AbstractViewContent, Valletor.ValmeTro.Core.ITaskViewContent
	{
		Valletor.ValmeTro.Core.IContent content;
		Control viewControl;		
		
		/// <summary>
		/// Builds the control from the content, so content must be a CollectorTestContent or the
		/// cast throws.
		/// </summary>
		public CollectorTestViewContent(Valletor.ValmeTro.Core.IContent content)
		{
			this.content = content;
			viewControl = new CollectorTestViewControl((CollectorTestContent)content);
		}
		
		/// <summary>
		/// No file backs this view, so the name is empty and Save does nothing.
		/// </summary>
		public override string FileName {
			get {
				return "";
			}
		}
		
		public override string UntitledName {
			get {
				return "";
			}
		}
		
		public override Control Control {
			get {
				return viewControl;
			}
		}
		
		public Valletor.ValmeTro.Core.IContent getContent()
		{
			return content;
		}
		public override void Save()
		{
			
		}
	}
}
