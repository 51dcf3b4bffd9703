using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.Core.Algorithms;
using Valletor.SharpSeoMaster.Sda;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.DataSource.HtmlDataSource;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using Valletor.ValmeTro.SDA;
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
            // Gives an empty string, so no field name is written out.
            var xml = "";

            return xml; 
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public override object Deserialize(string content)
        {


            // Returns null for any content, including an empty string.
            return null;
        }

        public override bool Equal(MeasureParam obj)
        {
            // Reports any two parameters as equal, even when their FieldName values differ.
            return true;
        }
    }
}
