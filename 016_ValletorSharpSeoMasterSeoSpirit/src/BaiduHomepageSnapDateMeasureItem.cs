using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Date of the homepage snapshot, read from the site's search results (GoogleSite holds the
    /// one snapshot-date reader); empty when the homepage has no snapshot.
    /// </summary>
    public class BaiduHomepageSnapDateMeasureItem : MeasureItem
    {
        protected override MeasureValue GetMeasureImpl()
        {
            MeasureValue mv = new MeasureValue();
            mv.Value = new GoogleSite(GoogleCookie.GetGoogleCookie()).GetHomepageSnapDate(Param.Site.Host);
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return string.IsNullOrEmpty(mv.Value) ? "无快照" : mv.Value;
        }

        public override string Description
        {
            get { return "首页快照日期"; }
        }

        /// <summary>
        /// A date is no number for the daily records.
        /// </summary>
        public override bool NeedPersistence
        {
            get { return false; }
        }
    }
}
