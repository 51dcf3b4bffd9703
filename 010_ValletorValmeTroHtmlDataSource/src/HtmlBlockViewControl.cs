using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Holds a block's own editor in the block document; saving writes it back and saves the task.
	/// </summary>
	public class HtmlBlockViewControl : UserControl
	{
		HtmlBlockViewContent viewContent;

		public HtmlBlockViewControl(HtmlBlockViewContent viewContent)
		{
			this.viewContent = viewContent;
			IBlockViewControl bvc = viewContent.Block.GetViewControl();
			bvc.LoadBlock(viewContent.Block, viewContent.Block.ParentPage);
			bvc.OnPropertyChanged += delegate { viewContent.IsDirty = true; };
			bvc.Control.Dock = DockStyle.Fill;
			Controls.Add(bvc.Control);
		}

		/// <summary>
		/// The block's editor belongs to the block and is kept for its next view.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Controls.Clear();
			base.Dispose(disposing);
		}

		public void Save()
		{
			viewContent.Block.GetViewControl().SaveBlock();
			viewContent.Block.ParentPage.GetParent<Task>().Save();
		}
	}
}
