/*
 * Reports where a site's host ranks for one keyword on one search engine, searching the first 100
 * results. The engine named in the param is looked up once and kept for later readings.
 */
using System.Web;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.Core;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Measure item for the rank of one keyword of the site on one engine, in the first 100
    /// results; 0 is no rank.
    /// </summary>
    public partial class SiteKeywordRankMeasureItem : MeasureItem
    {
        private Valletor.SharpSeoMaster.Core.IQueryEngineSite qeSite;//监控指定的某个关键词排名

        private SiteKeywordRankMeasureParam KParam
        {
            get { return (SiteKeywordRankMeasureParam)Param; }
        }

        protected override MeasureValue GetMeasureImpl()
        {
            // The engine is resolved on the first reading and reused after that. KParam is a
            // direct cast, so a param of another type throws InvalidCastException.
            if (qeSite == null)
            {
                qeSite = MeasureKinds.GetEngine(KParam.SearchEngineName);
            }
            MeasureValue mv = new MeasureValue();
            // Passes a depth of 100 and the site's host to the engine's rank lookup.
            mv.Value = qeSite.GetKeywordRank(KParam.Keyword, 100, Param.Site.Host).ToString();
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // A positive DValue shows the rank, e.g. Value "7" shows as "第7名"; a DValue of 0 shows
            // as "100名外".
            return mv.DValue > 0 ? "第" + mv.Value + "名" : "100名外";
        }

        #region implement interface of MeasureParam
        public override string Description
        {
            get { return KParam.SearchEngineName + "：" + KParam.Keyword; }
        }
        #endregion
    }
}
