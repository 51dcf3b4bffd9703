using System.Web;
using HtmlAgilityPack;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Reporting;
using Valletor.ValmeTro.Snap;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using Valletor.ValmeTro.HtmlDataSource;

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
            return null;
        }

        /// <summary>
        /// Only the site, type name and the robot settings' measure resolution are filled in; the
        /// param argument is not read.
        /// </summary>
        public override MeasureParam GetParam(SiteInfo si, string type, string param)
        {
            MeasureParam plist = new MeasureParam();
            plist.Site = si;
            plist.Typename = type;
            plist.Resolution = ValmeTroApp.RobotSettings.RobotSetting.MeasureResolution;
            return plist;
        }
    }
}
