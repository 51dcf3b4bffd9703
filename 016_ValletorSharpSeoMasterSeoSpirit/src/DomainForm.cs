using System.Collections.Generic;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 域名批量管理器 window: the IP, homepage title and expiry date of many domains at once
    /// (the monitored sites to begin with), kept in the domain manager's default group.
    /// </summary>
    public class DomainForm : ToolForm
    {
        public DomainForm(StatForm statForm)
            : base(statForm, "域名批量管理器", "域名：", null, "域名", "IP", "标题", "到期日期")
        {
            List<string> hosts = new List<string>();
            foreach (SiteInfo si in statForm.SiteManager.SiteList)
            {
                hosts.Add(si.Host);
            }
            txtInput.Text = string.Join(",", hosts.ToArray());
        }

        protected override void Query(string input, List<string> keywords)
        {
            DomainManager manager = DomainManager.Instance;
            if (manager.DefaultGroup == null)
            {
                manager.DefaultGroup = new DomainGroup();
                manager.DefaultGroup.Name = "默认分组";
                manager.Groups.Add(manager.DefaultGroup);
            }
            foreach (string domain in Split(input))
            {
                DomainInfo d = new DomainInfo();
                d.Domain = DomainInfo.GetDomain(domain);
                d.IP = DomainInfo.GetIP(d.Domain);
                d.Title = DomainInfo.GetTitle(d.Domain);
                d.Expiredate = DomainInfo.ExpiredDate(d.Domain);
                manager.DefaultGroup.domains.RemoveAll(x => x.Domain == d.Domain);
                manager.DefaultGroup.domains.Add(d);
                AddRow(d.Domain, d.IP, d.Title, d.Expiredate.ToShortDateString());
            }
            manager.Save();
        }
    }
}
