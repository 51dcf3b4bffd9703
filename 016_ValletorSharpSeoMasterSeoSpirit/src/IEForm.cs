using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A browser window showing one address.
    /// </summary>
    public class IEForm : DotNetMagicForm
    {
        readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };

        public IEForm()
        {
            Controls.Add(browser);
            ClientSize = new System.Drawing.Size(800, 600);
        }

        public string URL
        {
            get { return browser.Url == null ? null : browser.Url.ToString(); }
            set { browser.Navigate(value); }
        }
    }
}
