/*
 * Stateless menu commands for the workbench. Two open modal dialogs and two show existing pads.
 * Five subclasses of WebPageCommand only supply the address to open in a browser view. Each Run
 * works through the workbench singleton or a newly created form.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Gui.Pads;
using Valletor.SharpSeoMaster.Core;

using ICSharpCode.SharpDevelop.BrowserDisplayBinding;


using Valletor.ValmeTro.Core;
using System.Web;
using System.Windows.Forms;



namespace Valletor.SharpSeoMaster.Core
{
    public class RecentManagerCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            RecentManagerForm f = new RecentManagerForm();
            // ShowDialog blocks until the user closes the form.
            f.ShowDialog();
        }
    }

    public class NavigatorCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // Shows whatever pad the workbench returns for the navigator pad type.
            WorkbenchSingleton.Workbench.ShowPad(WorkbenchSingleton.Workbench.GetPad(typeof(SeoMasterNavigatorPad)));
        }
    }

    public class OutputCommand : AbstractMenuCommand
    {

        public override void Run()
        {
            // Same pattern as NavigatorCommand, for the compiler message view pad.
            WorkbenchSingleton.Workbench.ShowPad( WorkbenchSingleton.Workbench.GetPad(typeof(CompilerMessageView)));
        }
    }

    public class AboutCommand : AbstractMenuCommand
    {

        public override void Run()
        {
            AboutBox f = new AboutBox();
            f.ShowDialog();
        }
    }
    

    public class WebValmetroBBS : WebPageCommand
    {


        protected override string url
        {
            // WebPageCommand.Run passes this to new Uri, so each url here must be an absolute
            // address.
            get { return "http://www.community.example/bbs"; }
        }
    }

    public class WebValmeTro : WebPageCommand
    {

        protected override string url
        {
            get { return "http://www.community.example"; }
        }
    }

    public class WebSharpSeo : WebPageCommand
    {

        protected override string url
        {
            get { return "http://www.seotool.example"; }
        }
    }

    public class WebSeo8848 : WebPageCommand
    {
        protected override string url
        {
            get { return "http://www.partner-one.example"; }
        }
    }

    public class Web10pig : WebPageCommand
    {
        protected override string url
        {
            get { return "http://www.partner-two.example"; }
        }
    }
}
