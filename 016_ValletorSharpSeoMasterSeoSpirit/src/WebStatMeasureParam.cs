/*
 * Holds the name of one web-stat field and round-trips it as plain text. Serialize returns
 * FieldName unchanged, and Deserialize writes the content back into it.
 */
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using System.Linq.Expressions;
using System.Web;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网站统计（如百度统计等）
    /// </summary>
    public class WebStatMeasureParam : MeasureParam
    {
        /// <summary>
        /// 对应字段名称
        /// </summary>
        public string FieldName { set; get; } 

        /// <summary>
        /// 序列化为xml --> application另解释
        /// </summary>
        /// <returns></returns>
        public override string Serialize()
        {
            // No markup is built here. A null FieldName serializes as null.
            var xml = FieldName;

            return xml; 
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public override object Deserialize(string content)
        {            FieldName = content;
            // Returns this same instance, now filled, rather than a new object.
            return this;
        }
    }
}
