using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The page area of the window: loads an address into its browser.
    /// </summary>
    public class WizardContainer
    {
        private readonly WebBrowser browser;

        public WizardContainer(WebBrowser browser)
        {
            this.browser = browser;
        }

        public void Load(string url)
        {
            browser.Navigate(url);
        }
    }
}
