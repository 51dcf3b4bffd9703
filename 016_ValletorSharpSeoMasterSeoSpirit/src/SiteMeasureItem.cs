using System;
using System.Windows.Forms;

using Valletor.ValmeTro;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Indexed pages of the site on the param's engine, in all or in the last period
    /// (SiteDetailParam: D1, W1, M1, Y1); the report links to the engine's query.
    /// </summary>
    public partial class SiteMeasureItem : MeasureItem
    {
        #region 检查实现
        protected override MeasureValue GetMeasureImpl()
        {
            // A failed query, or a result page without the count ("-"), gives a failed value.
            try
            {
                SiteMeasureValue smv = new SiteMeasureValue();
                smv.Value = GetCount(Param.Site.Host);
                if (smv.Value == Valletor.SharpSeoMaster.Core.AbstractQueryEngine.INFO_NOMATCH_RESULT)
                {
                    throw new System.ApplicationException(QuerySite.SearchEngineName + "没有给出收录数");
                }
                return smv;
            }
            catch (System.Exception ex)
            {
                MeasureValue mv = new MeasureValue();
                mv.Status = MeasureStatus.失败;
                mv.Exception = ex;
                return mv;
            }
        }
        #endregion

        #region 报告输出
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return "<a href=\"" + GetQueryUrl(Param.Site.Host) + "\" target=\"_blank\">" + mv.Value + "</a>";
        }

        public override string Description
        {
            get { return QuerySite.SearchEngineName + "收录"; }
        }
        #endregion

    }
}
