using System.Web;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 抓取 网站统计 数据
    /// </summary>
    public class WebStatKeywordMeasureItem : MeasureItem
    {
        /// <summary>
        /// D is the rank type of the other items that record no ranking.
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.D; }
        }

        /// <summary>
        /// 即时获取，不抽样
        /// </summary>
        public override bool IsInstant
        {
            get
            {
                return true;
            }
        }

        protected override MeasureValue GetMeasureImpl()
        {
            return null;
        }

        /// <summary>
        /// Renders nothing for the value, so an empty string reaches the HTML output.
        /// </summary>
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return "";
        }

        #region implement interface of MeasureParam
        public override string Description
        {
            get { return string.Empty; }
        }
        #endregion
    }

}
