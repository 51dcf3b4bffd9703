using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A function of the monitor window that works on the current site's page.
    /// </summary>
    public abstract class SeoFunction
    {
        protected SiteInfo site;

        /// <summary>
        /// Set by Reload: the next Run only loads the page again.
        /// </summary>
        protected bool rerun;

        public virtual void Run(SiteInfo site, UIContext context)
        {
            this.site = site;
        }

        public virtual void Reload(SiteInfo site, UIContext context)
        {
            this.site = site;
        }

        public virtual void ReloadMeasure(SiteInfo site, UIContext context, string measureTagGroup)
        {
        }

        public virtual bool CanRepeatRun
        {
            get { return false; }
        }

        public virtual bool SwitchSite { get; set; }
    }
}
