/*
 * Workbench pad that hosts a WebBrowserPadControl, with a static Instance for reaching the one pad
 * that was created.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.SharpShooter.Core
{
    public class WebBrowserPad : AbstractPadContent
    {
        WebBrowserPadControl control;

        static WebBrowserPad instance;
        public static WebBrowserPad Instance
        {
            get
            {
                // The workbench creates the pad on its own thread. The pad's constructor stores
                // itself in instance, and only that assignment makes this getter return non-null
                // afterwards.
                if (instance == null)
                    WorkbenchSingleton.SafeThreadCall(new ICSharpCode.SharpDevelop.Action(InitializeInstance));
                return instance;
            }
        }

        static void InitializeInstance()
        {
            WorkbenchSingleton.Workbench.GetPad(typeof(WebBrowserPad)).CreatePad();
        }

        public WebBrowserPad()
            : base()
        {
            instance = this;
            control = new WebBrowserPadControl();
        }

        public WebBrowserPadControl WebBrowserControl
        {
            get
            {
                return control;
            }
        }

        /// <summary>
        /// Control and WebBrowserControl both return the same control object that the constructor
        /// created.
        /// </summary>
        public override Control Control
        {
            get
            {
                return control;
            }
        }
    }
}
