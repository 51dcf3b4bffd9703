using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 打开草稿箱
	/// </summary>
	public class DraftCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			if (SmartCollectorPad.CheckDevice())
				ShowDraft(new DraftContent());
		}

		public static IViewContent ShowDraft(DraftContent content)
		{
			IViewContent view = (IViewContent)ContentBindingService.GetBinding(content).CreateContent(content);
			view.TitleName = "草稿箱";
			WorkbenchSingleton.Workbench.ShowView(view);
			return view;
		}
	}
}
