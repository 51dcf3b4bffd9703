/*
 * Fills a radio input by checking it and then setting its value attribute to the given string.
 */
using System;
using System.Windows.Forms;
using mshtml;

namespace Valletor.SharpShooter.Core
{
	[Serializable]
	public class RadioBoxField : Field
	{
	
		public RadioBoxField() : base()
		{
		}
	
		protected override void SetElementValue (HtmlElement element, string value){
			((DispHTMLInputElement)(element.DomElement as HTMLInputElement)).@checked = true;
			((DispHTMLInputElement)(element.DomElement as HTMLInputElement)).value = value;
		}
	}
}
