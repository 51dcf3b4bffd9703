using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// The browser a WebFormRunner drives when it is handed none: script errors of the
	/// automated pages raise no dialogs that would stop the run.
	/// </summary>
	public class ShooterWebBrowser : WebBrowser
	{
		public ShooterWebBrowser()
		{
			this.ScriptErrorsSuppressed = true;
		}
	}
}
