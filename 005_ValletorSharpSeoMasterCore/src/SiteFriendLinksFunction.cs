/*
 * Registers an SEO-category navigator-bar function that opens friend-links content for a site
 * address, either given at construction or picked from the recent friend-links list.
 */
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;
namespace Valletor.SharpSeoMaster.Core
{
    public class SiteFriendLinksFunction : FunctionItem
    {
        /// <summary>
        /// A null value here makes Do show a picker dialog instead of opening the content directly.
        /// </summary>
        public string Url;
        public SiteFriendLinksFunction()
        {

        }
        public SiteFriendLinksFunction(string url)
        {
            Url = url;
        }
        public override string Name
        {
            get { return "友情链接管理"; }
        }

        public override string Category
        {
            get { return "SEO"; }
        }

        public override void Do()
        {
            if (Url == null)
            {
                // The picker shows the recent friend links, and only an OK result opens content
                // for the chosen site name.
                SelectRecentLinksForm form = new SelectRecentLinksForm(RecentManager.RecentFriendLinks);
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ContentService.Open(new SeoFriendLinksContent(form.SiteName));
                }
            }
            else
            {
                ContentService.Open(new SeoFriendLinksContent(Url));
            }
        }
    }
        
}
