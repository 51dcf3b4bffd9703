/*
 * Base for menu commands that open a fixed web address inside the workbench: subclasses supply
 * url, and Run opens it in a browser view.
 */
using System;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Gui.Pads;
using Valletor.SharpSeoMaster.Core;

using Valletor.ValmeTro.Core;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.BrowserDisplayBinding;

namespace Valletor.SharpSeoMaster.Core
{
    public abstract class WebPageCommand : AbstractMenuCommand
    {
        protected abstract string url
        {
            get;
        }

        public override void Run()
        {
            // A new BrowserPane is built on every run, and new Uri throws if url is not absolute.
            WorkbenchSingleton.Workbench.ShowView(
                new BrowserPane(new Uri(url)));
        }
    }
}
