using System;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.Core;
using Valletor.SharpShooter.Core;

namespace Valletor.SharpShooter.Core
{
	public class WebFormTreePad : AbstractPadContent
	{
		WebFormTreePadControl control = null;
		static WebFormTreePad instance = null;
		
		/// <summary>
		/// The first access creates the pad on the GUI thread. Creating it runs the constructor,
		/// which fills instance.
		/// </summary>
		public static WebFormTreePad Instance {
			get {
				if (instance == null) {
					WorkbenchSingleton.SafeThreadCall(new ICSharpCode.SharpDevelop.Action(InitializeInstance));
				}
				return instance;
		}
		
		
		}
		
		static void InitializeInstance()
		{
			// even SharpDevelop doesn't initialize the pad yet, force it to do so.
		WorkbenchSingleton.Workbench.GetPad(typeof(WebFormTreePad)).CreatePad();
			// pad ctor must have set the instance variable.
		}
		
		public WebFormTreePad()
		{
			// This must stay in the constructor, because the Instance getter relies on it being
			// set during pad creation.
			instance = this;
			this.control = new WebFormTreePadControl();
		}
		
		public override Control Control
		{
			get { return control; }
		}
	}
}
