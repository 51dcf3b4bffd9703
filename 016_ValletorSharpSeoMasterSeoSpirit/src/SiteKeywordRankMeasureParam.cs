#region
using Valletor.ValmeTro.Measure;
using Valletor.SEOMaster.Common;
using Valletor.SEOMaster.BLL;
using Valletor.SEOMaster.Model;
#endregion
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 站点关键词排名的参数.
    /// </summary>
    public class SiteKeywordRankMeasureParam : MeasureParamSE
    {
        #region 方法

        /// <summary>
        /// Always returns an empty string, so Keyword is not carried in the serialized form.
        /// </summary>
        public override string Serialize()
        {
            return ""; ;
        }



        /// <summary>
        /// Always true: any two site keyword parameters compare equal, whatever their Keyword.
        /// </summary>
        public override bool Equal(MeasureParam obj)
        {
            return true;
        }

       
        #endregion

        #region 属性

        public string Keyword { get; set; }
        #endregion
    }
}
