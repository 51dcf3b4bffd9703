/*
 * Times one fetch of the site's homepage with a stopwatch and reports the elapsed milliseconds.
 */
#region
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
#endregion


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 速度检测.
    /// </summary>
    public partial class SpeedMeasureItem : MeasureItem
    {
        #region 方法

        /// <summary>
        /// Milliseconds to fetch the site's homepage.
        /// </summary>
        protected override MeasureValue GetMeasureImpl()
        {
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            // The returned HTML is discarded; only the time the whole call takes counts toward the
            // measure.
            HttpService.GetHtml(Param.Site.Url);
            MeasureValue mv = new MeasureValue();
            // Read only after the fetch returns; if GetHtml throws, no value is produced.
            mv.Value = sw.ElapsedMilliseconds.ToString();
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // Shows the stored millisecond count followed by " ms".
            return mv.Value + " ms";
        }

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

        public override bool IsInstant
        {
            get { return true; }
        } 

        #endregion
    }
}
