/*
 * A form field that fills a frame element by replacing the body HTML of the document inside that
 * frame with the given value, rather than setting a value attribute.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Valletor.ValmeTro.Core;
using mshtml;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of IFrameField.
	/// </summary>
	[Serializable()]
	public class IFrameField : Field
	{
		protected override void SetElementValue(HtmlElement element, string value)
		{
			HTMLFrameElement frame = element.DomElement as HTMLFrameElement;
			((mshtml.DispHTMLFrameElement)frame).contentWindow.document.body.innerHTML = value;
		}
	}
}
