/*
 * Lets the workbench open DraftContent items: only DraftContent is accepted, and each one is shown
 * in a DraftViewContent.
 */
using Valletor.ValmeTro.Core;
namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 信息稿件
	/// </summary>
	public class DraftContentBinding : IContentBinding
	{
		public DraftContentBinding()
		{
		}
		
		#region IContentBinding implementation
		
		public bool CanCreateContent(IContent content)
		{
			return content is DraftContent;
		}
		
		public ITaskViewContent CreateContent(IContent content)
		{
			return new DraftViewContent(content);
		}
		
		#endregion
	}
}
