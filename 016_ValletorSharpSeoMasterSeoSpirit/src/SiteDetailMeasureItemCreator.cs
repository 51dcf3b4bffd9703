using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Makes the indexed-pages item; the param is engine or engine|period.
    /// </summary>
    public class SiteDetailMeasureItemCreator : MeasureItemCreator
    {
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            SiteMeasureItem item = new SiteMeasureItem();
            item.Param = mp;
            return item;
        }

        /// <summary>
        /// The engine that counts indexed pages per period: Google is the only one.
        /// </summary>
        public IQuerySiteDetail GetQuerySiteDetail(string sename)
        {
            GoogleSite google = new GoogleSite(GoogleCookie.GetGoogleCookie());
            return sename == google.SearchEngineName ? google : null;
        }

        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            SiteDetailParam p = new SiteDetailParam();
            p.Site = si;
            p.MeasureType = type;
            p.Deserialize(param);
            return p;
        }
    }
}
