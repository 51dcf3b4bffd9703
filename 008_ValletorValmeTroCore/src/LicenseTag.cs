/*
 * Holds one license code string, persisted through the cache manager for LicenseTag. DefaultTag
 * exposes the first cached record, or null when there is none.
 */
using System.Collections.Generic;

namespace Valletor.ValmeTro.Core
{
    public class LicenseTag : Locatable
    {
        string _tag;

        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public void Save()
        {
            CacheManager<LicenseTag>.Instance.Save(this);
        }

        /// <summary>
        /// Calls GetAll on every read, so each access reflects the cache at that moment. When
        /// several records exist, only the first counts.
        /// </summary>
        static public LicenseTag DefaultTag
        {
            get
            {
                List<LicenseTag> licenseinfo = CacheManager<LicenseTag>.Instance.GetAll();
                if (licenseinfo.Count > 0)
                {
                    return licenseinfo[0];
                }
                else
                {
                    return null;
                }
            }
        } 
    }
}
