using System.Linq.Expressions;
using System.Web;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.Core.Algorithms;
using Valletor.SharpSeoMaster.Sda;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.DataSource.HtmlDataSource;
using Valletor.ValmeTro.Measure;
using Valletor.ValmeTro.Online;
using Valletor.ValmeTro.SDA;
using System.Web.Services.Protocols;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Measures a domain's registration record; it is persisted and takes effect as soon as it is
    /// measured.
    /// </summary>
    public class WhoisInfoMeasureItem : MeasureItem
    {
        /// <summary>
        /// 是否需要持久化到数据库
        /// </summary>
        public override bool NeedPersistence
        {
            get { return true; }
        }

        /// <summary>
        /// 是否是测量之后立即生效的。
        /// </summary>
        public override bool IsInstant
        {
            get { return true; }
        }

        /// <summary>
        /// 测量的实现，注意：参数的获取从this.Parameter来获取
        /// </summary>
        /// <returns></returns>
        protected override MeasureValue GetMeasureImpl()
        {
            // Returns null as the measured value, so a caller reading the result must handle null.
            return null; 
        }
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // Gives an empty string for every value, including null.
            return "";
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Adds no members of its own to MeasureValue.
    /// </summary>
    public class WhoisMeasureValue : MeasureValue
    {
      
    }

    /// <summary>
    /// Ranks by keyword position; it does not override persistence or instant effect.
    /// </summary>
    public class SiteKeywordRankMeasureItem : MeasureItem
    {
        /// <summary>
        /// 此测量项测量的是否是排名类型。
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.关键词排名; }
        }


        /// <summary>
        /// 抽取测量值的数据项，子类型实现。
        /// </summary>
        /// <returns></returns>
        protected override MeasureValue GetMeasureImpl()
        {
            // Returns null for every parameter set.
            return null;
        }
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return "";
        }

        public override string Description
        {
            get { return ""; }
        }

       
    }
}
