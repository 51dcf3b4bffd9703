using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Body of the HTML page tree pad: a tree view filling the pad.
    /// </summary>
    public class HtmlPageTreePadControl : TreeView
    {
        public HtmlPageTreePadControl()
        {
            this.Dock = DockStyle.Fill;
        }
    }
}
