/*
 * Keeps friend links grouped by site ID and stores the whole set through CacheManager.
 * FriendLinkMan holds a list of SiteFriendLink entries, and each entry owns a list of FriendLink
 * records keyed by a GUID string. The static Instance loads the first stored FriendLinkMan once,
 * or starts an empty one. Most FriendLinkMan methods find the site by ID, hand the change to that
 * SiteFriendLink, then call Save so the whole object is written back. GetLink and HasLink create a
 * missing site entry on demand, while AddLink, RemoveLink, ClearLink, UpdateLink and
 * GetSiteFriendLinks expect InitSite to have run for that ID first.
 */
using System.Web ;
using System.Text .RegularExpressions ;
using System.Collections.Generic;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
	public partial class SiteFriendLink
	{
		/// <summary>
		/// Key matched by exact, case-sensitive string equality in every FriendLinkMan lookup.
		/// </summary>
		public string SiteID;
		public SiteFriendLink()
		{
		}
		/// <summary>
		/// Each call adds a new record with a fresh GUID as its ID, even when the same URL is
		/// already present; HasLink is the separate check for that.
		/// </summary>
		public void AddLink(string sitename,string siteurl)
		{
            Valletor.ValmeTro.Measure.FriendLink fl = new Valletor.ValmeTro.Measure.FriendLink();
            fl.LinkSiteName = sitename;
            fl.LinkSiteUrl = siteurl;
            fl.ID = System.Guid.NewGuid().ToString();
            this.SelectedFriendLink.Add(fl);
		}
        /// <summary>
        /// Linear search returning the first record whose ID matches, or null when none does.
        /// </summary>
        public Valletor.ValmeTro.Measure.FriendLink GetFriendLink(string linkid)
        {
            foreach (Valletor.ValmeTro.Measure.FriendLink fl in this.SelectedFriendLink)
            {
                if (fl.ID == linkid) return fl;
            }
            return null;
        }
        public void RemoveLink(string linkid)
        {
            foreach (Valletor.ValmeTro.Measure.FriendLink fl in this.SelectedFriendLink)
            {
                if (fl.ID == linkid)
                {
                    // Removing from the list being enumerated is only allowed because the loop
                    // breaks at once; another MoveNext after Remove would throw.
                    this.SelectedFriendLink.Remove(fl);
                    break;
                }
            }
        }
        /// <summary>
        /// An unknown link ID leaves the list unchanged.
        /// </summary>
        public void UpdateLink(string linkid, string sitename, string siteurl)
        {
            Valletor.ValmeTro.Measure.FriendLink fl = this.GetFriendLink(linkid);
            if (fl != null)
            {
                fl.LinkSiteName = sitename;
                fl.LinkSiteUrl = siteurl;
            }
        }
	}
    [Valletor.ValmeTro.Core.DontEncodingAttribute]
	public class FriendLinkMan:Valletor.ValmeTro.Core.Locatable 
	{
		public List<SiteFriendLink> Sites;
        /// <summary>
        /// Filled on the first read of Instance and reused afterwards.
        /// </summary>
        private static FriendLinkMan instance = null;
		public FriendLinkMan()
		{
            Sites = new List<SiteFriendLink>();
		}

        /// <summary>
        /// Saves the friend links of every site into the object store.
        /// </summary>
        public void Save()
        {
            Valletor.ValmeTro.Core.CacheManager<FriendLinkMan>.Instance.Save(this);
        }

        /// <summary>
        /// The saved friend links, or none yet.
        /// </summary>
        public static FriendLinkMan Instance
        {
            get
            {
                if (instance == null)
                {
                    List<FriendLinkMan> saved = Valletor.ValmeTro.Core.CacheManager<FriendLinkMan>.Instance.GetAll();
                    // An empty store yields a new, empty manager that is not written until
                    // something calls Save.
                    instance = saved.Count > 0 ? saved[0] : new FriendLinkMan();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns the site's live list, so edits made through it are stored only on a later Save;
        /// the site must already exist.
        /// </summary>
        public List<Valletor.ValmeTro.Measure.FriendLink> GetSiteFriendLinks(string siteid)
        {
            SiteFriendLink site = this.GetSiteFriendLink(siteid);
            return site.SelectedFriendLink;
        }
		/// <summary>
		/// Does nothing for a known ID; otherwise adds an empty entry and saves at once, so each ID
		/// gets at most one entry through this path.
		/// </summary>
		public void InitSite(string siteid)
		{
			foreach (SiteFriendLink site in Sites)
			{
				if (site.SiteID == siteid) return;
			}
            SiteFriendLink fl = new SiteFriendLink();
            fl.SiteID = siteid;
            this.Sites.Add(fl);
            this.Save();
		}
		public SiteFriendLink GetSiteFriendLink(string siteid)
		{
			foreach (SiteFriendLink site in Sites)
			{
				if (site.SiteID == siteid)return site;
			}
			return null;
		}
        public Valletor.ValmeTro.Measure.FriendLink GetLink(string siteid, string linkid)
        {
            SiteFriendLink site = GetSiteFriendLink(siteid);

            // A missing site is created and saved as a side effect, so a lookup can change the
            // stored data.
            if (site == null)
            {
                this.InitSite(siteid);
                site = GetSiteFriendLink(siteid);
            }
            if (site == null) return null;
            return site.GetFriendLink(linkid);
        }
		public bool HasLink(string siteid, string linkurl)
		{

			SiteFriendLink site = GetSiteFriendLink (siteid);

            if (site == null)
            {
                this.InitSite(siteid);
                site = GetSiteFriendLink(siteid);
            }
            foreach (Valletor.ValmeTro.Measure.FriendLink url in site.SelectedFriendLink)
            {
                if ((url.LinkSiteUrl == linkurl || "http://" + url.LinkSiteUrl == linkurl))
                    return true;
            }
			return false;
		}
		public void AddLink(string siteid, string linksitename, string linkurl)
		{
			SiteFriendLink site = GetSiteFriendLink (siteid);
            site.AddLink(linksitename, linkurl);
            this.Save();
		}
        public  void RemoveLink(string siteid,string linkid)
		{
			SiteFriendLink site = GetSiteFriendLink (siteid);
            
			
            site.RemoveLink(linkid);
			Save ();
		}

        /// <summary>
        /// Empties the site's links but keeps its entry, so later lookups for the ID still find it.
        /// </summary>
        public void ClearLink(string siteid)
        {
            SiteFriendLink site = GetSiteFriendLink(siteid);
            site.SelectedFriendLink.Clear();
            this.Save();
        }
        public  void UpdateLink(string siteid,string linkid,string linksitename,string linkurl)
        {
            SiteFriendLink site = GetSiteFriendLink(siteid);
            site.UpdateLink(linkid, linksitename, linkurl);
            this.Save();
        }
        public void RemoveSite(string siteid)
        {
            foreach (SiteFriendLink site in Sites)
            {
                if (site.SiteID == siteid)
                {
                    this.Sites.Remove(site);
                    break;
                }
            }
            // Saves even when no site matched.
            this.Save();
        }
	}
}
