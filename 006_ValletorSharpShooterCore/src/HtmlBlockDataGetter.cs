/*
 * Copies a block of the page body's HTML into a named field of the collected form data. A dialog
 * edits the block location, the target field and the AfterSubmit setting.
 */
using Valletor.ValmeTro.Core;
using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// 内容块
	/// </summary>
	public class HtmlBlockDataGetter : HtmlDocumentDataGetter
	{		
		private HtmlBlockLocation blockLocation;

	
		public HtmlBlockLocation BlockLocation {
			set {
				blockLocation = value;
			}
			get {
				return blockLocation;
			}
		}
	    
	    public HtmlBlockDataGetter() {
	    	// Starts with a default location, so GetData and the editor do not receive null unless
	    	// null is assigned later.
	    	this.BlockLocation = new HtmlBlockLocation();
	    }
	    
		public override string Name {
			get {
				return "内容块提取";
			}
		}
		
		public override void GetData (HtmlDocument document, WebFormData data)
		{
			// GetBlock works on the raw InnerHtml string of the body, and its result replaces any
			// value already stored under FieldName.
			string s = BlockLocation.GetBlock(document.Body.InnerHtml);
			
			data.Data[FieldName] = s;
		}

		public override bool ShowEditor ()
		{
			HtmlBlockDataGetterEditor dlg = new HtmlBlockDataGetterEditor();
			dlg.BlockLocation = BlockLocation;
			dlg.FieldName = FieldName;
			dlg.AfterSubmit = AfterSubmit;
			
			// Settings are copied back only on OK, and the return value tells whether the user
			// accepted.
			if(dlg.ShowDialog() == DialogResult.OK) {
				BlockLocation = dlg.BlockLocation;
				FieldName = dlg.FieldName;
				AfterSubmit = dlg.AfterSubmit;
				
				return true;
			}
			
			return false;
		}

		public override HtmlDocumentDataGetter NewInstance ()
		{
			return new HtmlBlockDataGetter();
		}
		
		public override string Description {
			get {
				return "内容块提取，存入字段：" + FieldName;
			}
		}
	}
}
