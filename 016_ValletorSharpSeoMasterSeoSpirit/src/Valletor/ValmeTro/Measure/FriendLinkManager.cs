using System;
using System.Collections.Generic;
using Valletor.SharpSeoMaster.SeoSpirit;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Marks the sites whose friend-link monitor reported a change that was not imported yet, and
    /// imports a site's friend links from its homepage.
    /// </summary>
    public class FriendLinkManager
    {
        private readonly List<string> changedHosts = new List<string>();

        private readonly StatForm owner;

        public FriendLinkManager(StatForm owner)
        {
            this.owner = owner;
            MeasureChangeNotifierInstance.Instance.OnMeasureChange += delegate(MeasureChange change)
            {
                if (change.Name == "友链监控" || change.Name == "友链跟踪")
                {
                    lock (changedHosts)
                    {
                        if (!changedHosts.Contains(change.Site.Host))
                        {
                            changedHosts.Add(change.Site.Host);
                        }
                    }
                }
            };
        }

        public bool IsChange(string host)
        {
            lock (changedHosts)
            {
                return changedHosts.Contains(host);
            }
        }

        /// <summary>
        /// Imports the links of the site's homepage that lead to other sites as its friend links
        /// (the ones it does not have yet), and clears the site's change mark.
        /// </summary>
        public void Sync(string host)
        {
            SiteInfo si = owner.SiteManager.FindHost(host);
            if (si != null)
            {
                Uri home = new Uri(si.Url);
                FriendLinkMan.Instance.InitSite(si.ID);
                foreach (UrlItem item in HttpService.Extract(home, HttpService.GetHtml(si.Url), "http"))
                {
                    string other = item.Uri.Host.StartsWith("www.") ? item.Uri.Host.Substring(4) : item.Uri.Host;
                    if (other != si.Host && !FriendLinkMan.Instance.HasLink(si.ID, item.Uri.AbsoluteUri))
                    {
                        FriendLinkMan.Instance.AddLink(si.ID, item.Name, item.Uri.AbsoluteUri);
                    }
                }
            }
            lock (changedHosts)
            {
                changedHosts.Remove(host);
            }
        }
    }
}
