/*
 * Gets a site value estimate for the host from AlexaSite, stores it as text, marks negative
 * results as failed, and displays the number with a yuan sign.
 */
#region
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Core;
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
        /// The traffic and index estimate of AlexaSite; its -1 is a failed estimate.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            long v = new AlexaSite().GetSiteValueEval(Param.Site.Host);
            MeasureValue mv = new MeasureValue();
            mv.Value = v.ToString();
            // Any negative result marks the measure as failed, but the number is still kept as its
            // value.
            if (v < 0)
            {
                mv.Status = MeasureStatus.失败;
            }
            return mv;
        }
        

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // The sign is added whatever the status, so a failed estimate of -1 displays as "￥-1".
            return "￥" + mv.Value;
        }


        #endregion

        #region 属性

        public override string Description
        {
            get { return "站点价值评估"; }
        } 

        public override bool NeedPersistence
        {
            get { return true; }
        } 

        public override bool IsInstant
        {
            get { return true; }
        }

        /// <summary>
        /// Ranks this measure by value.
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.Value; }
        }

        #endregion
    }
}
