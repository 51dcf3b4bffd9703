using System;
using System.Windows.Forms;
using mshtml;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Ticks the check box when the value is "true", "1" or "checked"; any other value clears it.
	/// </summary>
	[Serializable]
	public class CheckBoxField : Field
	{
		protected override void SetElementValue(HtmlElement element, string value)
		{
			string v = value.Trim().ToLower();
			((DispHTMLInputElement)(element.DomElement as HTMLInputElement)).@checked = (v == "true" || v == "1" || v == "checked");
		}
	}
}
