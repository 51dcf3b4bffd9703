using System.Collections.Generic;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	public partial class SiteFriendLink
	{
		/// <summary>
		/// The site's friend links.
		/// </summary>
		public List<Valletor.ValmeTro.Measure.FriendLink> SelectedFriendLink = new List<Valletor.ValmeTro.Measure.FriendLink>();
	}
}
