using System.Linq.Expressions;
using System.Web;
using System.Security.Cryptography;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.Core.Algorithms;
using Valletor.SharpSeoMaster.Sda;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.DataSource.HtmlDataSource;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using Valletor.ValmeTro.SDA;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网站统计数据收集器
    /// </summary>
    public class WebStatDataGetterMeasureItem: MeasureItem
    {
        public override MeasureRankType MeasureRankType
        {
            // Results are filed under the web-analytics data kind.
            get { return MeasureRankType.网站统计数据; }
        }

        /// <summary>
        /// 是否是测量之后立即生效的。
        /// </summary>
        public override bool IsInstant
        {
            get { return true; }
        }

        /// <summary>
        /// 保存测量值到数据库
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected override bool SaveToDB(MeasureValue value)
        {
            // Reports success for every value, including null.
            return true;
        }

        /// <summary>
        /// 从数据库里那测量值
        /// </summary>
        /// <returns></returns>
        protected override MeasureValue GetValueFromDB()
        {
            // Returns null, so a read from the database gives no stored value.
            return null; 
        }

        private void GetValue(WebStatMeasureValue value, string fieldname)
        {
           
        }

        /// <summary>
        /// 测量的实现，注意：参数的获取从this.Parameter来获取
        /// </summary>
        /// <returns></returns>
        protected override MeasureValue GetMeasureImpl()
        {
            // Returns null; the parameter is read from this.Parameter.
            return null;
        }


        private string GetWebStatValueField(WebStatMeasureValue v, string field)
        {
            // Gives an empty string whatever field is asked for.
            return ""; 
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // Gives an empty string for any value passed in.
            return "";
        }

        public override string Description
        {
            get { return "测量fieldname"; }
        }
    }
}
