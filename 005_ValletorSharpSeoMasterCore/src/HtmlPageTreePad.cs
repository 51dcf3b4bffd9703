/*
 * Workbench pad that shows an HtmlPageTreePadControl. The constructor stores itself as the static
 * instance, so Instance, while still unset, asks the workbench on its UI thread to create the pad
 * and then returns what that construction stored.
 */
using System;
using ICSharpCode.SharpDevelop.Gui;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.Core
{
    public class HtmlPageTreePad : AbstractPadContent
    {
        private HtmlPageTreePadControl control;

		static HtmlPageTreePad instance;
		
		public static HtmlPageTreePad Instance {
			get {
				if (instance == null) {
					WorkbenchSingleton.SafeThreadCall(new ICSharpCode.SharpDevelop.Action(InitializeInstance));
				}
				return instance;
			}
		}
		
		static void InitializeInstance()
		{
			WorkbenchSingleton.Workbench.GetPad(typeof(HtmlPageTreePad)).CreatePad();
		}
		
		public HtmlPageTreePad()
		{
			instance = this;
			control = new HtmlPageTreePadControl();
		}
		
		public override Control Control {
			get {
				return control;
			}
		}
    }
}
