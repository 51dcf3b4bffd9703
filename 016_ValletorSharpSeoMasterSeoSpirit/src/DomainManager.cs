/*
 * Keeps the domain groups and the default group in one shared manager that is loaded from
 * CacheManager on first use and written back with Save.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Valletor.ValmeTro.Core;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 域名管理器。
    /// </summary>
    public class DomainManager : Locatable
    {
        /// <summary>
        /// 域名分组列表
        /// </summary>
        public List<DomainGroup> Groups;

        /// <summary>
        /// 默认域名分组。
        /// </summary>
        public DomainGroup DefaultGroup;

        private static DomainManager instance;
        /// <summary>
        /// 获取分组管理器的实例。
        /// </summary>
        public static DomainManager Instance
        {
            get
            {
                // Loads only once; later calls return the same object, including any edits not yet
                // saved.
                if (instance == null)
                {
                    List<DomainManager> saved = CacheManager<DomainManager>.Instance.GetAll();
                    // When the cache holds several managers only the first is used; with none, a
                    // fresh manager starts with an empty group list and no default group.
                    instance = saved.Count > 0 ? saved[0] : new DomainManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// 保存所有分组至本地。
        /// </summary>
        public void Save()
        {
            // Hands this object to the same cache that Instance reads from, so a later first load
            // gets these groups.
            CacheManager<DomainManager>.Instance.Save(this);
        }

        /// <summary>
        /// 实例化域名管理器的新实例。
        /// </summary>
        public DomainManager()
        {
            Groups = new List<DomainGroup>();
        }


    }
}
