/*
 * Editor view for one HtmlBlock. It holds the block, builds an HtmlBlockViewControl bound to
 * itself as the shown control, and returns the block as its content.
 */
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	public class HtmlBlockViewContent : AbstractViewContent,ITaskViewContent
	{
		HtmlBlock block;
		HtmlBlockViewControl viewControl;
		
		public HtmlBlockViewContent(HtmlBlock block)
		{
			this.block = block;
			this.TitleName = block.Name;
			this.viewControl = new HtmlBlockViewControl(this);
		}
		
		public override System.Windows.Forms.Control Control
		{
			get
			{
				return this.viewControl;
			}
		}
		
		public HtmlBlock Block
		{
			get
			{
				return this.block;
			}
			set
			{
				this.block = value;
			}
		}

		public IContent getContent()
		{
			return this.block;
		}
		
		public override string FileName
		{
			get
			{
				// The block name gets a fixed suffix, so a block named Header appears as
				// Header.block.
				return block.Name + ".block";
			}
		}
		
		public override string UntitledName
		{
			get
			{
				return block.Name + ".block";
			}
		}
		
		public override void Save()
		{
			// Saving does nothing unless the view is dirty. The control saves first and then the
			// flag is cleared.
			if( this.IsDirty )
			{
				this.viewControl.Save();
				this.IsDirty = false;
			}
		}
	}
}
