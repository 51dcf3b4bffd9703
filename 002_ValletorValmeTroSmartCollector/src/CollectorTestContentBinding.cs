using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	public class CollectorTestContentBinding : IContentBinding
	{
		public bool CanCreateContent(IContent content)
		{
			return content is CollectorTestContent;
		}

		public ITaskViewContent CreateContent(IContent content)
		{
			return new CollectorTestViewContent(content);
		}
	}

	/// <summary>
	/// 测试网站节点（Owner）的列表规则
	/// </summary>
	public class CollectorTestCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			ValletorResNode node = Owner as ValletorResNode;
			if (node != null)
				Current.SiteConfig = node.Location.TagToSiteConfig();
			CollectorTestContent content = new CollectorTestContent();
			IViewContent view = (IViewContent)ContentBindingService.GetBinding(content).CreateContent(content);
			view.TitleName = "采集测试";
			WorkbenchSingleton.Workbench.ShowView(view);
		}
	}
}
