using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Access-speed measure item: less time is better.
    /// </summary>
    public partial class SpeedMeasureItem : MeasureItem
    {
        #region MeasureItem 成员

        /// <summary>
        /// Ranked as a cost, the same as RankMeasureItem.
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            get 
            {
                return MeasureRankType.Cost;
            }
        }
        #endregion
    }
}
