/*
 * Registers an SEO-category navigator-bar function that opens page-link analysis for an address,
 * either taken from the constructor or chosen from the recent-links list.
 */
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;
namespace Valletor.SharpSeoMaster.Core
{
    public class SiteLinksFunction : FunctionItem
    {

        /// <summary>
        /// When this is null, Do asks for an address through a dialog; otherwise it opens the
        /// stored address directly.
        /// </summary>
        public string Url;
        public SiteLinksFunction()
        {

        }
        public SiteLinksFunction(string url)
        {
            Url = url;
        }
        public override string Name
        {
            get { return "页面链接分析"; }
        }

        public override string Category
        {
            get { return "SEO"; }
        }

        public override void Do()
        {
            if (Url == null)
            {
                // Choices come from the recent links, and cancelling the dialog opens nothing.
                SelectRecentLinksForm form = new SelectRecentLinksForm(RecentManager.RecentLinks);
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ContentService.Open(new SeoLinksContent(form.SiteName));
                }
            }
            else
            {
                ContentService.Open(new SeoLinksContent(Url));
            }
        }
    }
        
}
