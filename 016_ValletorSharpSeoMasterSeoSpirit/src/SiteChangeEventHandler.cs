using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public delegate void SiteChangeEventHandler(SiteInfo site);
}
