#region
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
#endregion

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 各种关键词检测的参数.
    /// </summary>
    public class KeywordMeasureParam : MeasureParam
    {
        #region 方法

        /// <summary>
        /// The keyword itself, the form the stored keyword indexes are looked up by.
        /// </summary>
        public override string Serialize()
        {
            return Keyword;
        }

        public override object Deserialize(string content)
        {
            Keyword = content;
            return this;
        }

        #endregion

        #region 属性

        public string Keyword { get; set; }
        #endregion
    }
}
