/*
 * Looks up how many visits a site's web-stat account records for one keyword and shows the number
 * followed by "次". A host with no account throws. A missing table or keyword yields "0".
 */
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

        /// <summary>
        /// Visits the site's web-stat account counts for the keyword (table "keyword"); 0 when
        /// the keyword is not listed.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            SiteStatInfo ssi = SiteStatInfo.GetSiteStatInfo(Param.Site.Host);
            if (ssi == null)
            {
                throw new System.ApplicationException(Param.Site.Host + "没有设置网站统计账户");
            }
            // Uses the keyword data of the account, not the period figures.
            System.Data.DataSet ds = ssi.GetWebStat().GetKeywordData(ssi);
            MeasureValue mv = new MeasureValue();
            // Starts at "0", so a null DataSet, a missing "keyword" table or an unlisted keyword
            // all give 0.
            mv.Value = "0";
            if (ds != null && ds.Tables.Contains("keyword"))
            {
                // The loop does not stop at a match, so if the keyword appears in several rows,
                // the last row's visits are kept.
                foreach (System.Data.DataRow row in ds.Tables["keyword"].Rows)
                {
                    // Only the row's keyword is trimmed; the param's keyword is compared as it is,
                    // case-sensitively.
                    if (row["keyword"].ToString().Trim() == ((KeywordMeasureParam)Param).Keyword)
                    {
                        mv.Value = row["visits"].ToString().Trim();
                    }
                }
            }
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return mv.Value + "次";
        }

        #region implement interface of MeasureParam
        public override string Description
        {
            // Casts Param directly, so a param that is not a KeywordMeasureParam throws here as
            // well as in GetMeasureImpl.
            get { return "关键词访问量：" + ((KeywordMeasureParam)Param).Keyword; }
        }
        #endregion
    }

}
