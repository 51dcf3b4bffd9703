using System.Collections.Generic;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The friend links of one site, over the friend-link store; SelectedItem is the link the
    /// command's link names.
    /// </summary>
    public class FriendLinkData
    {
        private readonly string siteid;

        public FriendLinkData(string siteid, string selectedUrl)
        {
            this.siteid = siteid;
            FriendLinkMan.Instance.InitSite(siteid);
            SelectedItem = Find(selectedUrl);
        }

        public List<FriendLink> Links
        {
            get { return FriendLinkMan.Instance.GetSiteFriendLinks(siteid); }
        }

        public FriendLinkItem SelectedItem { get; private set; }

        private FriendLinkItem Find(string url)
        {
            FriendLink link = Links.Find(l => l.LinkSiteUrl == url);
            return link == null ? null : new FriendLinkItem(link);
        }

        /// <summary>
        /// Adds a link the site does not have yet.
        /// </summary>
        public bool Add(string url)
        {
            url = url.Trim();
            if (url.Length == 0 || FriendLinkMan.Instance.HasLink(siteid, url))
            {
                return false;
            }
            FriendLinkMan.Instance.AddLink(siteid, url, url);
            return true;
        }

        public void Remove(string url)
        {
            FriendLink link = Links.Find(l => l.LinkSiteUrl == url);
            if (link != null)
            {
                FriendLinkMan.Instance.RemoveLink(siteid, link.ID);
            }
        }

        public void Update(string url, string name, string newUrl)
        {
            FriendLink link = Links.Find(l => l.LinkSiteUrl == url);
            if (link != null)
            {
                FriendLinkMan.Instance.UpdateLink(siteid, link.ID, name, newUrl);
            }
        }

        public void Clear()
        {
            FriendLinkMan.Instance.ClearLink(siteid);
        }
    }

    public class FriendLinkItem
    {
        public FriendLinkItem(FriendLink link)
        {
            Name = link.LinkSiteName;
            Url = link.LinkSiteUrl;
        }

        public string Name { get; private set; }

        public string Url { get; private set; }
    }
}
