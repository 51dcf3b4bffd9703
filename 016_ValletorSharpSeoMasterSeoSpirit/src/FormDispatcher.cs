using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Makes a site the current one of the main window and of its site list window.
    /// </summary>
    public class FormDispatcher
    {
        private readonly MainForm owner;

        public FormDispatcher(MainForm owner)
        {
            this.owner = owner;
        }

        public void Dispatch(SiteListForm siteListForm, SiteInfo site)
        {
            owner.DispatCurrentSite(site, true);
            if (siteListForm != null && siteListForm.Visible)
            {
                siteListForm.BringToTop();
            }
        }
    }
}
