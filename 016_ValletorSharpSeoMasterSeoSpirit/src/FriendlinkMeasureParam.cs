/*
 * Holds one link URL as a measure parameter whose serialized form is the bare URL, so Serialize
 * and Deserialize pass it back and forth unchanged, with Deserialize returning the same instance.
 */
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

        public string Linkurl { get; set; }
        #endregion

        #region 方法

        public override string Serialize()
        {
            return Linkurl;
        }

        public override object Deserialize(string content)
        {
            Linkurl = content;
            return this;
        }
        #endregion
    }
}
