/*
 * Keeps a single shared manager that fetches a site's tamper record from the server and remembers
 * the latest record per requested site id under a lock.
 */
using Valletor.SharpShooter.Core;
using Valletor.SharpShooter.Tasks;

namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    public class TamperproofManager
    {
        /// <summary>
        /// Created eagerly once when the class is first used; it keeps the records loaded so far.
        /// </summary>
        private static TamperproofManager instance = new TamperproofManager();
      
        private readonly System.Collections.Generic.List<Tamperproof> loaded = new System.Collections.Generic.List<Tamperproof>();

        /// <summary>
        /// The sites' records loaded so far.
        /// </summary>
        public System.Collections.Generic.List<Tamperproof> Loaded
        {
            get
            {
                lock (loaded)
                {
                    // A copy is returned under the lock so callers such as FindPoint can enumerate
                    // it while GetTamperproof changes the list.
                    return new System.Collections.Generic.List<Tamperproof>(loaded);
                }
            }
        }

        public static TamperproofManager Instance
        {
            get
            {
                return instance; 
            }
        }
        public Tamperproof GetTamperproof(string siteid)
        {
            // UrlEncode escapes the site id so it can be placed in the query string.
            string url = TaskManager.BaseUrl + "/CacheProvider/Tamperproof?siteid=" + System.Web.HttpUtility.UrlEncode(siteid);
            TamperproofWebService service = new TamperproofWebService();
            service.Url = url;
            Tamperproof tamperproof = service.GetTamperproof(siteid);
            lock (loaded)
            {
                // Any earlier record for this site id is removed before the fresh one is added, so
                // repeated calls do not pile up copies.
                loaded.RemoveAll(t => t.SiteID == siteid);
                loaded.Add(tamperproof);
            }
            return tamperproof;
        }
    }
}
