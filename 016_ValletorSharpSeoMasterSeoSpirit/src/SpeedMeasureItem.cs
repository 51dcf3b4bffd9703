#region
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
#endregion


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 速度检测.
    /// </summary>
    public class SpeedMeasureItem : MeasureItem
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

        /// <summary>
        /// Speed results are marked for storage.
        /// </summary>
        public override bool NeedPersistence
        {
            get { return true; }
        } 
        #endregion

        #region 属性


        public override string Description
        {
            get { return "速度检测"; }
        }

        /// <summary>
        /// Marked as instant.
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
