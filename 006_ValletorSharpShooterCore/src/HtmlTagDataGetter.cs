/*
 * Reads one attribute of an element, which ElementLocator finds from TagLocation, into a named
 * field of the form data. A dialog edits the location, attribute, field and AfterSubmit values.
 */
using System.Web.Services.Protocols;
using ICSharpCode.Core;
using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	public class HtmlTagDataGetter : HtmlDocumentDataGetter
	{
		private string tagLocation;
		private string attributeName;
	
		public override string Name { 
			get {
				return "标签提取";
			}
		}
		public string TagLocation { 
			get {
				return tagLocation;
			}
			set {
				tagLocation = value;
			}
		}
		public string AttributeName { 
			get {
				return attributeName;
			}
			set {
				attributeName = value;
			}
		}

		public override void GetData (HtmlDocument document, WebFormData data)
		{
			HtmlElement element = ElementLocator.GetElement(document, TagLocation);
			
			// When no element is found, the data is left unchanged and nothing is thrown, unlike
			// AnchorAction, which throws.
			if(element != null) {
				data.Data[FieldName] = element.GetAttribute(AttributeName);
			}
		}

		/// <summary>
		/// The dialog works on copies of the settings, and they are written back only when it
		/// returns OK. True is returned in that case alone.
		/// </summary>
		public override bool ShowEditor ()
		{
			HtmlTagDataGetterEditor dlg = new HtmlTagDataGetterEditor();
			dlg.TagLocation = this.TagLocation;
			dlg.AttributeName = this.AttributeName;
			dlg.Fieldname = this.FieldName;
			dlg.AfterSubmit = this.AfterSubmit;
			
			if(dlg.ShowDialog() == DialogResult.OK) {
				TagLocation = dlg.TagLocation;
				AttributeName = dlg.AttributeName;
				FieldName = dlg.Fieldname;
				AfterSubmit = dlg.AfterSubmit;
				
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Returns a new, unconfigured getter rather than a copy of this one's settings.
		/// </summary>
		public override HtmlDocumentDataGetter NewInstance ()
		{
			return new HtmlTagDataGetter();
		}
		
		public override string Description {
			get {
				return string.Format("TagLocation:{0}, AttributeName:{1}, Fieldname:{2}", 
				                     this.TagLocation,
				                     this.AttributeName,
				                     this.FieldName);
			}
		}
	}
}
