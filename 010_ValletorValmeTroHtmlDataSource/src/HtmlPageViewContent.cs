using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public delegate void CreateViewControlHandler(Control control);

	/// <summary>
	/// The editor document of a page: content pages get the full page editor, other pages the
	/// list page editor. Saving writes the editor back, then raises OnViewControlSave.
	/// </summary>
	public class HtmlPageViewContent : AbstractViewContent, ITaskViewContent
	{
		HtmlPage page;
		Control viewControl;

		public event CreateViewControlHandler OnViewControlSave;

		public HtmlPageViewContent(HtmlPage page)
		{
			this.page = page;
			this.TitleName = page.Name;
			if (page is HtmlContentPage)
				viewControl = new HtmlContentPageViewControl(this);
			else
				viewControl = new HtmlListPageViewControl(this);
		}

		public HtmlPage Page {
			get { return page; }
		}

		public override Control Control {
			get { return viewControl; }
		}

		public IContent getContent()
		{
			return page;
		}

		public override string FileName {
			get { return page.Name + ".page"; }
		}

		public override string UntitledName {
			get { return page.Name + ".page"; }
		}

		public override void Save()
		{
			if (IsDirty) {
				((IViewControl)viewControl).Save();
				if (OnViewControlSave != null)
					OnViewControlSave(viewControl);
				IsDirty = false;
			}
		}

		/// <summary>
		/// The block editors belong to the blocks and outlive this view: they are taken out of it
		/// before its window goes.
		/// </summary>
		public override void Dispose()
		{
			foreach (HtmlBlock block in page.Blocks) {
				Control control = block.GetViewControl().Control;
				if (control.Parent != null)
					control.Parent.Controls.Remove(control);
			}
			base.Dispose();
		}
	}
}
