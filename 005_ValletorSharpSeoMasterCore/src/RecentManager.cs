/*
 * Provides process-wide access to five persisted "recent" records, each loaded lazily from
 * CacheManager the first time its property is read. Each getter asks the cache for every stored
 * instance of its type. With none stored, it creates a new instance and saves it; otherwise it
 * keeps the first one. The result is held in a static field, so later reads return the same object
 * without consulting the cache again.
 */
namespace Valletor.SharpSeoMaster.Core
{
    using System;
    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop.Gui;
    using ICSharpCode.SharpDevelop.Project;
    using Valletor.ValmeTro.Core;
    public class RecentManager
    {
        /// <summary>
        /// Cached loaded instance; null until RecentSite is first read, and never reset afterwards
        /// in this class.
        /// </summary>
        private static RecentSite recentSite;

        private static RecentLinks recentLinks;

        private static RecentFriendLinks recentFriendLinks;

        private static RecentKeyworkAnalysisLink recentKeywordAnalysisLinks;
        private static RecentKeywordRank recentKeyword;

        public static RecentSite RecentSite
        {
            get
            {
                // Only the first read reaches CacheManager; a second read finds recentSite already
                // set and returns it directly.
                if (recentSite == null)
                {
                    var s = CacheManager<RecentSite>.Instance.GetAll();
                    // An empty store gets a fresh default instance, saved at once so the next load
                    // finds it; if several are stored, only the first is used.
                    if (s.Count <= 0)
                    {
                        recentSite = new RecentSite();
                        CacheManager<RecentSite>.Instance.Save(recentSite);
                    }
                    else
                    {
                        recentSite = s[0];
                    }
                }
                return recentSite;
            }
        }
        public static RecentKeyworkAnalysisLink RecentKeywordAnalysisLinks
        {
            get
            {
                if (recentKeywordAnalysisLinks == null)
                {
                    var s = CacheManager<RecentKeyworkAnalysisLink>.Instance.GetAll();
                    // Same load-or-create rule as RecentSite, applied to the keyword analysis
                    // links.
                    if (s.Count <= 0)
                    {
                        recentKeywordAnalysisLinks = new RecentKeyworkAnalysisLink();
                        CacheManager<RecentKeyworkAnalysisLink>.Instance.Save(
                                        recentKeywordAnalysisLinks);
                    }
                    else
                    {
                        recentKeywordAnalysisLinks = s[0];
                    }
                }
                return recentKeywordAnalysisLinks;
            }
        }
        public static RecentLinks RecentLinks
        {
            get
            {
                if (recentLinks == null)
                {
                    var s = CacheManager<RecentLinks>.Instance.GetAll();
                    if (s.Count <= 0)
                    {
                        recentLinks = new RecentLinks();
                        CacheManager<RecentLinks>.Instance.Save(recentLinks);
                    }
                    else
                    {
                        recentLinks = s[0];
                    }
                }
                return recentLinks;
            }
        }
        public static RecentFriendLinks RecentFriendLinks
        {
            get
            {
                if (recentFriendLinks == null)
                {
                    var s = CacheManager<RecentFriendLinks>.Instance.GetAll();
                    if (s.Count <= 0)
                    {
                        recentFriendLinks = new RecentFriendLinks();
                        // Unlike the other getters, this one persists the new instance through its
                        // own Save method instead of CacheManager.Save.
                        recentFriendLinks.Save();
                    }
                    else
                    {
                        recentFriendLinks = s[0];
                    }
                }
                return recentFriendLinks;
            }
        }

        public static RecentKeywordRank RecentKeywordRank
        {
            get
            {
                if (recentKeyword == null)
                {
                    var s = CacheManager<RecentKeywordRank>.Instance.GetAll();
                    // A count of zero means nothing is persisted yet, so a default is created and
                    // stored.
                    if (s.Count <= 0)
                    {
                        recentKeyword = new RecentKeywordRank();
                        CacheManager<RecentKeywordRank>.Instance.Save(recentKeyword);
                    }
                    else
                    {
                        recentKeyword = s[0];
                    }
                }
                return recentKeyword;
            }
        }
    }
}
