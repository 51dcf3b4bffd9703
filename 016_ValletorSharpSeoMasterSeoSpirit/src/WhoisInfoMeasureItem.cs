using System;
using System.Web;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Measures a domain's registration record: the value is the days left to its expiry; it is
    /// persisted and takes effect as soon as it is measured.
    /// </summary>
    public partial class WhoisInfoMeasureItem : MeasureItem
    {
        /// <summary>
        /// The param's domain, else the site's root domain.
        /// </summary>
        private string Domain
        {
            get
            {
                WhoisInfoMeasureParam p = Param as WhoisInfoMeasureParam;
                return p != null && !string.IsNullOrEmpty(p.Key) ? p.Key : DomainHelper.GetRootDomain(Param.Site.Host);
            }
        }

        /// <summary>
        /// 测量的实现，注意：参数的获取从this.Param来获取
        /// </summary>
        /// <returns></returns>
        protected override MeasureValue GetMeasureImpl()
        {
            WhoisInfo wi = WhoisInfo.GetWhoisInfo(Domain);
            WhoisMeasureValue mv = new WhoisMeasureValue();
            DateTime expired;
            if (!DateTime.TryParse(wi.ExpirationDate, out expired))
            {
                mv.Status = MeasureStatus.失败;
                mv.Exception = new ApplicationException("无法取得" + Domain + "的到期日期");
                return mv;
            }
            mv.Value = ((int)(expired.Date - DateTime.Today).TotalDays).ToString();
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            WhoisInfo wi = WhoisInfo.GetWhoisInfo(Domain);
            return string.Format("<table border=\"0\"><tr><td>注册人：</td><td>{0}</td></tr><tr><td>注册日期：</td><td>{1}</td></tr><tr><td>到期日期：</td><td>{2}（{3}天后）</td></tr><tr><td>状态：</td><td>{4}</td></tr></table>",
                HttpUtility.HtmlEncode(wi.RegistrantName), wi.RegistrationDate, wi.ExpirationDate, mv.Value, HttpUtility.HtmlEncode(wi.Status));
        }

        public override string Description
        {
            get { return "域名" + Domain + "的注册信息"; }
        }
    }

    /// <summary>
    /// Adds no members of its own to MeasureValue.
    /// </summary>
    public class WhoisMeasureValue : MeasureValue
    {
      
    }

    /// <summary>
    /// Ranks by keyword position (SiteKeywordRankMeasureItem.cs holds the measuring).
    /// </summary>
    public partial class SiteKeywordRankMeasureItem : MeasureItem
    {
        /// <summary>
        /// 此测量项测量的是否是排名类型。
        /// </summary>
        public override MeasureRankType MeasureRankType
        {
            get { return MeasureRankType.关键词排名; }
        }
    }
}
