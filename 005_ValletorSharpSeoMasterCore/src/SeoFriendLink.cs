/*
 * Holds friend links per host, and finds or creates the record for a url through the CacheManager
 * instance.
 */
using System;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core {
    public class SeoFriendLink :Locatable {
        public List<string> Links = new List<string>();
        public string Host;
        public void Save() {
            CacheManager<SeoFriendLink>.Instance.Save(this);
        }
    }
    /// <summary>
    /// 友情链接管理器
    /// </summary>
    public class FriendLinkManager {
        public static SeoFriendLink GetFriendLink(string url) {
            if (!url.ToLower().StartsWith("http")) {
                url = "http://" + url;
            }
            Uri uri = new Uri(url);
            string host = uri.Host.ToLower();

            foreach (SeoFriendLink fl in CacheManager<SeoFriendLink>.Instance.GetAll()) {
                if (fl.Host.ToLower() == host) {
                    return fl;
                }
            }
            SeoFriendLink link = new SeoFriendLink();
            link.Host = host;
            link.Save();
            return link;
        }
        public static List<SeoFriendLink> GetLinks() {
            return CacheManager<SeoFriendLink>.Instance.GetAll();
        }
    }
}
