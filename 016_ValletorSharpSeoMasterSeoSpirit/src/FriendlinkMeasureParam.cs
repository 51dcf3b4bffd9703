#region
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Core;
#endregion

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 友情链接的参数.
    /// </summary>
    public class FriendlinkMeasureParam : MeasureParam
    {
        #region 新增字段

        /// <summary>
        /// Address of the friend link this parameter refers to.
        /// </summary>
        public string Linkurl { get; set; }
        #endregion

        #region 方法

        /// <summary>
        /// Always returns an empty string, so Linkurl is not carried in the serialized form.
        /// </summary>
        public override string Serialize()
        {
            return "";
        }

        public override object Deserialize(string content)
        {
            return null;
        }

        /// <summary>
        /// Always true: any two friend link parameters compare equal, whatever their Linkurl.
        /// </summary>
        public override bool Equal(MeasureParam obj)
        {
            return true;
        }
        #endregion
    }
}
