/*
 * Supplies navigator tree labels. Null becomes an empty string, category strings are shown as they
 * are, FunctionItems show their Name, and anything else falls back to ToString.
 */
using Valletor.ValmeTro.Nface;
using Valletor.ValmeTro.Core;
using Valletor.SharpShooter.Core.NavigatorBar;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of NaviagtorLabelProvider.
	/// </summary>
	public class NaviagtorLabelProvider : LabelProvider
	{
		

		public override string getText(object obj)
		{

			if(obj == null)
				return "" ; 
			
				
			
			if(obj is string)
			{
				return obj as string;
			}
			

			if(obj is FunctionItem) {
				FunctionItem func = obj as FunctionItem;
				return func.Name;
			}
			
			
			return obj.ToString();
		}
	}
}
