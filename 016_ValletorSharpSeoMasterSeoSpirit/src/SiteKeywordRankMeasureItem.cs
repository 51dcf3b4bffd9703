using System.Web;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Measure item for the rank of one keyword on a site; its description is empty and its rank
    /// type matches the other non-statistical items.
    /// </summary>
    public class SiteKeywordRankMeasureItem : MeasureItem
    {
        private Valletor.SharpSeoMaster.Core.IQueryEngineSite qeSite;//监控指定的某个关键词排名


        
        /// <summary>
        /// Rank type D is the same value the tamperproof item uses for a metric that is not
        /// statistical.
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.D; }
        }

        protected override MeasureValue GetMeasureImpl()
        {
            return null;
        }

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
