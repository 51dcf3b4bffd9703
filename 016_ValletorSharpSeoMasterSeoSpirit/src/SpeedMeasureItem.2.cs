using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Access-speed measure item. It is the only item here that overrides persistence, instant
    /// display and rank type together.
    /// </summary>
    public class SpeedMeasureItem : MeasureItem
    {
        #region MeasureItem 成员

        /// <summary>
        /// Every speed result is kept, not only shown.
        /// </summary>
        public override bool NeedPersistence
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Also marked instant, so a result is both shown at once and persisted.
        /// </summary>
        public override bool IsInstant
        {
            get
            {
                return true;
            }
        }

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

        protected override MeasureValue GetMeasureImpl()
        {
            return null;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return "";
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion
    }
}
