/*
 * Registers an SEO-category navigator-bar function that opens combined statistics content for a
 * site, either supplied at construction or picked in a recent-site dialog.
 */
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
    public class SiteStatFunction : FunctionItem
    {
        /// <summary>
        /// A null site makes Do prompt for one; any other value is opened as it stands.
        /// </summary>
        public string Site;
        public SiteStatFunction()
        {

        }
        public SiteStatFunction(string site)
        {
            Site = site;
        }

        public override string Name
        {
            get { return "SEO综合查询"; }
        }

        public override string Category
        {
            get { return "SEO"; }
        }

        public override void Do()
        {
            if (Site == null)
            {
                // The site picker takes no list argument, and content opens only when the dialog
                // returns OK.
                SelectRecentSiteForm form = new SelectRecentSiteForm();
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ContentService.Open(new SeoStatContent(form.SiteName));
                }
            }
            else
            {
                ContentService.Open(new SeoStatContent(Site));
            }
        }
    }
        
}
