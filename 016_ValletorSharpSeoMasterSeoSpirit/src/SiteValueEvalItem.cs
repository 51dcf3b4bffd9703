#region
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
#endregion

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 站点的价值评估.包括流量预估、收录预估.
    /// </summary>
    public class SiteValueEvalItem : MeasureItem
    {
        #region 方法

        /// <summary>
        /// Always returns null for this item.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            return null;
        }
        

        /// <summary>
        /// Returns an empty string for any value passed in, including null.
        /// </summary>
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return "";
        }


        #endregion

        #region 属性

        public override string Description
        {
            get { return "站点价值评估"; }
        } 

        /// <summary>
        /// Site value estimates are marked for storage.
        /// </summary>
        public override bool NeedPersistence
        {
            get { return true; }
        } 

        /// <summary>
        /// Marked as instant, like the speed check.
        /// </summary>
        public override bool IsInstant
        {
            get { return true; }
        }

        /// <summary>
        /// Ranked by value.
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.Value; }
        }

        #endregion
    }
}
