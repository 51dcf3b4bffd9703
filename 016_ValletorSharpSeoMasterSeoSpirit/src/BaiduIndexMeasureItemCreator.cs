using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class BaiduIndexMeasureItemCreator : MeasureItemCreator
    {
        /// <summary>
        /// Builds one index measurement item for the keyword of the param.
        /// </summary>
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            BaiduIndexMeasureItem item = new BaiduIndexMeasureItem();
            item.Param = mp;
            return item;
        }

        /// <summary>
        /// The param string is the keyword.
        /// </summary>
        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            WhoisInfoMeasureParam p = new WhoisInfoMeasureParam();
            p.Site = si;
            p.MeasureType = type;
            p.Key = param;
            return p;
        }
    }
}
