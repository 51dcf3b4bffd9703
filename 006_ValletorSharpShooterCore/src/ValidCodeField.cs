/*
 * Fills a verification code field by copying an image from the page to the clipboard and showing
 * it in a dialog where the user types the code. The typed text is then written into the element's
 * value attribute. Here the value argument locates the image; it is not the text to enter.
 * Cancelling the dialog throws a WebFormExecption.
 */
using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using mshtml;
using System.Drawing;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of ValidCodeField.
	/// </summary>
	[Serializable()]
	public class ValidCodeField : Field
	{
		protected override void SetElementValue(HtmlElement element, string value)
		{
			HTMLDocument doc = element.Document.DomDocument as mshtml.HTMLDocument;
			HTMLBody body = (HTMLBody)((DispHTMLDocument)doc).body;
			
			mshtml.IHTMLControlRange ctlRange = (mshtml.IHTMLControlRange)((DispHTMLBody)body).createControlRange();
			
			HtmlElement img = ElementLocator.GetElement(element.Document, value);
			
			ctlRange.add(img.DomElement as IHTMLControlElement);
            ctlRange.execCommand("Copy", false, null);

            // The clipboard is cleared after reading, so whatever it held before the copy is lost.
            Image vcodeImg = Clipboard.GetImage();
            Clipboard.Clear();
            
            
			ValidCodeImageForm form = new ValidCodeImageForm(vcodeImg,60);
			
			if(form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
            	element.SetAttribute("value",form.Validcode);
            }else{
            	throw new WebFormExecption("放弃填写校验码字段。请手工处理");
            }
		}
	}
}
