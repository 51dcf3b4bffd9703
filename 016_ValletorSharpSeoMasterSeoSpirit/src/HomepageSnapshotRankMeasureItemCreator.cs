using System.Web;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 首页
    /// </summary>
    public class HomepageSnapshotRankMeasureItemCreator
        : MeasureItemCreator
    {
        public override MeasureItem CreateItem(MeasureParam mp, string tagname)
        {
            HomepageSnapshotRankMeasureItem item = new HomepageSnapshotRankMeasureItem();
            item.Param = mp;
            return item;
        }

        /// <summary>
        /// Only the site and type name are filled in; the param argument is not read.
        /// </summary>
        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            MeasureParam plist = new MeasureParam();
            plist.Site = si;
            plist.MeasureType = type;
            return plist;
        }
    }
}
