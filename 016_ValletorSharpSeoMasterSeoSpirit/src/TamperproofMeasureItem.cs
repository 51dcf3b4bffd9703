using System.Linq.Expressions;
using System.Web;
using System.Web.Security;/*使用FormsAuthentication*/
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
    /// 网站防篡改，列规优先于页规
    /// </summary>
    public class TamperproofMeasureItem:MeasureItem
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
        /// 此测量项测量的是否是排名类型。
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            // Results of this item are ranked as a score, not as a keyword position.
            get { return MeasureRankType.分数; }
        }

        /// <summary>
        /// 测量的参数。
        /// </summary>
        private TamperproofMeasureParam TParam
        {
            get
            {
                // Returns null whatever is held in this.Parameter, so code reading TParam must
                // check for null.
                return null;
            }
        }

        /// <summary>
        /// 测量的实现，注意：参数的获取从this.Parameter来获取
        /// </summary>
        /// <returns></returns>
        protected override MeasureValue GetMeasureImpl()
        {
            // Returns null for every page measured.
            return null;
        }
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // Gives an empty string for any value passed in, including null.
            return "";
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
