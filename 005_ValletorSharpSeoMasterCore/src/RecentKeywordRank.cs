/*
 * Keeps a persisted list of recent keyword-rank queries and returns them newest first. Each item
 * is identified by site, keyword and engine list. AddKeyword deduplicates by the item's ToString
 * text, refreshing LastTime instead of adding a copy. Save hands the whole object to the
 * CacheManager instance.
 */
using System;
using System.Collections.Generic;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core {
    /// <summary>
    /// 最近单个关键词在站点中的排名
    /// </summary>
    public class RecentKeywordRankItem {
        public string Site;
        public string Keyword;
        public List<string> QueryEngines = new List<string>();
        public DateTime LastTime;
        /// <summary>
        /// Each engine name is followed by a space, so ["a","b"] yields "a b ".
        /// </summary>
        public string QueryEnginesString {
            get {
                string qe = "";
                foreach (string e in QueryEngines) {
                    qe += e + " ";
                }
                return qe;
            }
        }
        public override string ToString() {
            return "查询网站：" + Site + "的关键词 [" + Keyword + "] 在搜索引擎 (" + QueryEnginesString + ") 中的排名情况";
        }
    }
    public class RecentKeywordRank : Locatable {
        public List<RecentKeywordRankItem> Items;
        public RecentKeywordRank() {
            Items = new List<RecentKeywordRankItem>();
        }
        public void AddKeyword(RecentKeywordRankItem keyword) {
            foreach (RecentKeywordRankItem item in Items) {
                if (item.ToString() == keyword.ToString()) {
                    item.LastTime = DateTime.Now;
                    return;
                }
            }

            keyword.LastTime = DateTime.Now;
            Items.Add(keyword);
        }
        /// <summary>
        /// Compares the decimal text of the default object hash, which belongs to the instance
        /// rather than its fields. The first match wins, and null is returned if none match.
        /// </summary>
        public RecentKeywordRankItem GetByHashCode(string code) {
            foreach (RecentKeywordRankItem item in Items) {
                if (item.GetHashCode().ToString() == code) {
                    return item;
                }
            }
            return null;
        }
        public List<RecentKeywordRankItem> SortedItems() {
            SortedList<string, RecentKeywordRankItem> sl = new SortedList<string, RecentKeywordRankItem>();
            foreach (RecentKeywordRankItem item in Items) {
                // Ticks padded to 19 digits make string order match time order. The GUID suffix
                // keeps equal times from colliding, which SortedList.Add would reject. Reading
                // backwards then puts the newest first.
                sl.Add(item.LastTime.Ticks.ToString("D19") + "_" + Guid.NewGuid().ToString(), item);
            }
            List<RecentKeywordRankItem> lst = new List<RecentKeywordRankItem>();
            for (int i = sl.Count - 1; i >= 0; i--) {
                lst.Add(sl.Values[i]);
            }
            return lst;
        }
        public void Save() {
            CacheManager<RecentKeywordRank>.Instance.Save(this);          
        }
    }
}
