/*
 * Lists of recently used values, each with a last-used time, saved through CacheManager. AddSite
 * either refreshes the time of an existing entry or appends a new one, and SortedItems returns the
 * entries newest first. Each subclass overrides Save, so its list goes to its own type's cache.
 */
using System;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
    public class RecentSite:Locatable
    {
        /// <summary>
        /// Kept in insertion order; use SortedItems for recency order.
        /// </summary>
        public List<RecentItem> Items;
        public RecentSite(){
            Items = new List<RecentItem>();
        }

        /// <summary>
        /// Finds the item whose GetHashCode, written as a decimal string, equals code; null when
        /// none does.
        /// </summary>
        public RecentItem GetByHashCode(string code)
        {
            foreach (RecentItem item in Items)
            {
                if (item.GetHashCode().ToString() == code)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Matching is by exact, case-sensitive string equality, so a value is not listed twice; a
        /// repeat only updates LastTime.
        /// </summary>
        public void AddSite(string site)
        {
            foreach (RecentItem item in Items)
            {
                if (item.Value == site)
                {
                    item.LastTime = DateTime.Now;
                    return;
                }
            }
            RecentItem site1 = new RecentItem();
            site1.Value=site;
            site1.LastTime = DateTime.Now;
            Items.Add(site1);
        }

        /// <summary>
        /// Newest first. The key starts with zero-padded ticks, so string order matches time
        /// order. The Guid suffix keeps equal timestamps from clashing.
        /// </summary>
        public List<RecentItem> SortedItems()
        {
            SortedList<string, RecentItem> list = new SortedList<string, RecentItem>();
            foreach(RecentItem item in Items)
            {
                // D19 pads ticks to 19 digits, so 5 ticks becomes "0000000000000000005" and a
                // shorter number cannot sort after a longer one.
                list.Add(item.LastTime.Ticks.ToString("D19") + "_" + Guid.NewGuid().ToString(), item);    
            }
            List<RecentItem> items=new List<RecentItem>();
            for (int i = list.Count - 1; i >= 0; i--)
            {
                items.Add(list.Values[i]);
            }
            return items;
        }

        public virtual void Save()
        {
            CacheManager<RecentSite>.Instance.Save(this);
        }

    }
    public class RecentLinks : RecentSite
    {
        /// <summary>
        /// Saves into this type's own cache, also when called through a RecentSite. The sibling
        /// classes below work the same way.
        /// </summary>
        public override void Save()
        {
            CacheManager<RecentLinks>.Instance.Save(this);
        }
    }
    public class RecentFriendLinks : RecentSite
    {
        public override void Save()
        {
            CacheManager<RecentFriendLinks>.Instance.Save(this);
        }
    }

    public class RecentKeyworkAnalysisLink : RecentSite
    {
        public override void Save()
        {
            CacheManager<RecentKeyworkAnalysisLink>.Instance.Save(this);
        }
    }
}
