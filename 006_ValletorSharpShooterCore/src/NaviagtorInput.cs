/*
 * Wraps a Contianer so it can be handed to a tree viewer as its input. The navigator content
 * provider recognizes this wrapper as the tree root.
 */
using Valletor.SharpShooter.Core.NavigatorBar;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of NaviagtorInput.
	/// </summary>
	public class NaviagtorInput
	{
		Contianer contianer;
	
		public Contianer Contianer
		{
			get { return contianer; }
		}
		
		public NaviagtorInput(Contianer contianer)
		{
			this.contianer = contianer;
		}
	}
}
