/*
 * Labels HTML elements by tag name, shows null as the literal text null, and falls back to
 * ToString for other objects.
 */
using System.Windows.Forms;

using Valletor.ValmeTro.Nface;

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// Summary description for HtmlElementLabelProvider.
	/// </summary>
	public class HtmlElementLabelProvider : LabelProvider
	{
		public HtmlElementLabelProvider()
		{
		}

		public override string getText ( object obj )
		{
			if ( obj == null )
				return "null" ;
			if ( obj is HtmlElement ) {
				return ( obj as HtmlElement ).TagName ;
			}
			return obj.ToString() ;
		}

		public override int getImageIndex(object obj)
		{
			// Same image for every object.
			return 0;
		}
	}
}
