using Valletor.SharpSeoMaster.Common;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Every member returns null, so callers get no item, no detail query and no parameter from
    /// this creator.
    /// </summary>
    public class SiteDetailMeasureItemCreator : MeasureItemCreator
    {
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            return null;
        }

        public IQuerySiteDetail GetQuerySiteDetail(string sename)
        {
            return null;
        }

        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            return null;
        }
    }
}
