using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// Marker content whose only member reports the DISPLAY_TEST content type.
	/// </summary>
	public class CollectorTestContent : IContent
	{
		public CollectorTestContent()
		{ }

		public string ContentType
		{
			get { return Valletor.ValmeTro.SmartCollector.Constants.DISPLAY_TEST; }
		}
	}
}
