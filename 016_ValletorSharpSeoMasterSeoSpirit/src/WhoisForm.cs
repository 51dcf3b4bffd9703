using System.Collections.Generic;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The Whois window: the registration record of a domain (kept for 30 days).
    /// </summary>
    public class WhoisForm : ToolForm
    {
        public WhoisForm()
            : base(null, "Whois", "域名：", null, "项目", "结果")
        {
        }

        protected override string DefaultInput(SiteInfo site)
        {
            return site.Host;
        }

        protected override void Query(string input, List<string> keywords)
        {
            WhoisInfo info = WhoisInfo.GetWhoisInfo(input);
            if (info.RefreshDate == default(System.DateTime))
            {
                return;
            }
            AddRow("域名", info.domain);
            AddRow("注册人", info.RegistrantName);
            AddRow("注册日期", info.RegistrationDate);
            AddRow("到期日期", info.ExpirationDate);
            AddRow("邮箱", info.Email);
            AddRow("状态", info.Status);
        }
    }
}
