/*
 * Workbench view titled 关键词 that shows a keywords content item in a KeywordsViewControl. It has no
 * file name, and its control is created lazily and shared across reads.
 */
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
		public KeywordsViewContent(IContent content)
		{
			this.content = content;
			TitleName = "关键词";
		}
		public override string FileName {
			get { return ""; }
		}
		public override string UntitledName{
			get { return ""; }
		}
		public override Control Control {
			get
			{
				// Built on first access and reused afterwards. The content must be a
				// KeywordsContent, otherwise the cast throws InvalidCastException.
				if (viewControl == null)
					viewControl = new KeywordsViewControl((KeywordsContent)content, this);
				return viewControl;
			}
		}

		/// <summary>
		/// 视图顶部的共用工具栏
		/// </summary>
		public TopSharedControl TopSharedControl
		{
			get { return TopSharedControl.Instance; }
		}
		public IContent getContent()
		{
			return content;
		}
		#endregion
		public override void Save()
		{
		}
	}
}
