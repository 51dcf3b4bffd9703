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
        /// Always returns an empty string, so Keyword is not carried in the serialized form.
        /// </summary>
        public override string Serialize()
        {
            return "";
        }



        /// <summary>
        /// Always true: any two keyword parameters compare equal, whatever their Keyword.
        /// </summary>
        public override bool Equal(MeasureParam obj)
        {
            return true;
        }

        /// <summary>
        /// Always returns null, whatever content is passed.
        /// </summary>
        public override object Deserialize(string content)
        {
            return null;
        }

        #endregion

        #region 属性

        public string Keyword { get; set; }
        #endregion
    }
}
