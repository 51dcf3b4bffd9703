using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.SharpShooter.Core.NavigatorBar;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// The navigator pad: the registered functions by category above, the help page below. A
	/// product's pad derives from it and gives its own HelpPage.
	/// </summary>
	public abstract class NavigatorPad : AbstractPadContent
	{
		NavigatorPadControl control;

		protected abstract string HelpPage { get; }

		public override Control Control {
			get {
				if (control == null) {
					control = new NavigatorPadControl(HelpPage);
					control.LoadNaviagatorContianer(new Contianer());
				}
				return control;
			}
		}
	}
}
