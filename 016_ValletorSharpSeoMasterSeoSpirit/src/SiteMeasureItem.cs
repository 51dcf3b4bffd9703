using System;
using System.Windows.Forms;

using Valletor.ValmeTro;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Produces an empty SiteMeasureValue with default status; the report is an empty string and
    /// the description is empty.
    /// </summary>
    public class SiteMeasureItem : MeasureItem
    {
        #region 检查实现
        protected override MeasureValue GetMeasureImpl()
        {
            // Construction alone can only fail on allocation, but the failure path still matches
            // other items by returning a failed value.
            try
            {
                SiteMeasureValue smv = new SiteMeasureValue();
                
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
            return "";
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion

    }
}
