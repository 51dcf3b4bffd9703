/*
 * Tells the workspace which content it can open and builds HtmlPageViewContent views for HtmlPage
 * objects. It hooks each view's save event so that saving a page control saves the Task that holds
 * the page.
 */
using Valletor.ValmeTro.Core;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public class HtmlPageContentBinding : IContentBinding
	{
		public HtmlPageContentBinding()
		{
		}
		
		#region IContentBinding Members
		
		public bool CanCreateContent(IContent content)
		{
			// Types are compared exactly, so only these three classes qualify and a derived type
			// returns false.
			if( content.GetType() == typeof(HtmlPage) )
			{
				return true;
			}
			else if( content.GetType() == typeof(HtmlUrlListPage) )
				return true;
			else if( content.GetType() == typeof(HtmlContentPage) )
			{
				return true;
			}
			return false;
		}
		
		public ITaskViewContent CreateContent(IContent content)
		{
			if( content is HtmlPage )
			{
				HtmlPageViewContent viewContent = new HtmlPageViewContent(content as HtmlPage);
				viewContent.OnViewControlSave += new CreateViewControlHandler(viewContent_OnViewControlSave);
				return viewContent;
			}
			else
				return null;
		}

		#endregion
		
		void viewContent_OnViewControlSave(Control control)
		{
			// Only the two page control types are handled, and the Task above the page is found
			// through GetParent and saved. Any other control is ignored.
			if( control is HtmlContentPageViewControl )
			{
				( control as HtmlContentPageViewControl ).ViewContent.Page.GetParent<Task>().Save();
			}
			else if( control is HtmlListPageViewControl )
			{
				( control as HtmlListPageViewControl ).ViewContent.Page.GetParent<Task>().Save();
			}
		}
	}
}
