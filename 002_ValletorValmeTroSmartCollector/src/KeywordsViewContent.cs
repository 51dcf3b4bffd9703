using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 关键词界面
	/// </summary>
	public class KeywordsViewContent : AbstractViewContent, ITaskViewContent
	{
		IContent content;
		Control viewControl;
		
		#region 接口实现
		/// <summary>
		/// The content argument is not stored, so getContent returns null even when one is passed
		/// in.
		/// </summary>
		public KeywordsViewContent(IContent content)
		{
			
		}
		/// <summary>
		/// Empty file name and untitled name; this view is not backed by a file.
		/// </summary>
		public override string FileName {
			get { return ""; }
		}
		public override string UntitledName{
			get { return ""; }
		}
		/// <summary>
		/// Null control, so the workbench has nothing to display for this view.
		/// </summary>
		public override Control Control {
			get { return null; }
		}
		public IContent getContent()
		{
			return null;
		}
		#endregion
		public override void Save()
		{
		}
	}
}
