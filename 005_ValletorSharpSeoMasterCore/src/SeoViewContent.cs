/*
 * Hosts one SEO content item as a workbench view: the constructor picks a view control from the
 * content's runtime type, the view exposes that control and a name built from the content type,
 * and Save passes through to the control only for statistics content.
 */
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
	public class SeoViewContent:ICSharpCode.SharpDevelop.Gui.AbstractViewContent,ITaskViewContent
	{
		private IContent content;
		private Control viewControl;
		public SeoViewContent(IContent content)
		{
			
			this.content =content;
			TitleName=content.ContentType;
			// Checks run in order and the first matching type wins; any other content type gets an
			// empty Panel, so Control never returns null.
			if (content is SeoStatContent) {
				this.viewControl=new SeoStatViewControl(this);
			}else
			if (content is SeoKeywordRankContent)
			{
				this.viewControl=new SeoKeywordRankViewControl(this);
			}
			else
			if (content is SeoLinksContent)
			{
				this.viewControl=new SeoLinksViewControl(this);
			}else
				if (content is SeoKeywordAnalysisContent)
			{
				this.viewControl=new SeoKeywordAnalysisViewControl(this);
			}else
			if (content is SeoFriendLinksContent)
			{
				this.viewControl=new SeoFriendLinksViewControl(this);
			}
			else
			{
				this.viewControl=new Panel();
			}
		}
		
		public override string FileName {
			get {
				return this.content.ContentType+".seo";
			}
		}
		
		public override string UntitledName {
			get {
				return this.content.ContentType+".seo";
			}
		}
		public override Control Control {
			get {
				return this.viewControl;
			}
		}
		
		public IContent getContent()
		{
			return this.content;
		}
		
		public override void Save()
		{
			// IsDirty is cleared whatever the statistics control's Save returns, and other control
			// types write nothing before it is cleared.
			if (this.IsDirty)
			{
				if (this.viewControl is SeoStatViewControl)
				{
					if((this.viewControl as SeoStatViewControl).Save())
					{
					}
					
				}
				this.IsDirty=false;
			}
		}
	}
}
