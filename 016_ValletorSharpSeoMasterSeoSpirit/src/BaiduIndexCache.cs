/*
 * Caches keyword index values in memory, loaded from and saved to an XML file under App_Data, and
 * refetches a value through RankingRobot.BaiduIndex once it is seven or more whole days old.
 * InitCache must run first, because it fills both the list and the keyword dictionary that
 * AddIndex and GetIndex use. Save writes the list back to the same file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valletor.SharpSeo.SeoSpirit;
using System.IO;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.HtmlDataSource;
using System.Web;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class IndexItem
    {
        public string keyword;
        public int Index;
        public DateTime UpdateTime;

        public void Update()
        {
            // Days counts whole days only, so an item 6 days and 23 hours old is kept, and one 7
            // days old is refetched.
            if ((DateTime.Now - UpdateTime).Days >= 7)
            {
                this.Index = RankingRobot.BaiduIndex(keyword, 30);
                this.UpdateTime = DateTime.Now;
            }
        }
    }

    [DontEncoding]
    public class BaiduIndexCache : Locatable
    {       
        List<IndexItem> items = null;
        Dictionary<string, IndexItem> cache;
        public List<IndexItem> Items
        {
            get
            {
                return this.items;
            }
            set
            {
                this.items = value;
            }
        }
        static BaiduIndexCache instance;

        public static BaiduIndexCache Instance
        {
            get
            {
                return instance;
            }
        }

        public void Save()
        {
            string text = this.SF<SerializeSystem>().Serializable<List<IndexItem>>(this.Items as List<IndexItem>);
            File.WriteAllText(this.LP<IFileLocator>().MapPath("~/App_Data/BaiduIndex.xml"), text);
        }

        public void InitCache()
        {
                string text = File.ReadAllText(this.LP<IFileLocator>().MapPath("~/App_Data/BaiduIndex.xml"));
                this.Items = this.SF<SerializeSystem>().Deserialize<List<IndexItem>>(text);
                // ToDictionary throws if the file holds the same keyword twice.
                cache = this.items.ToDictionary(key => key.keyword, value => value);                       
        }

        public void AddIndex(IndexItem index)
        {
            this.items.Add(index);
            // A repeated keyword replaces the dictionary entry, but the list gains a second item.
            cache[index.keyword] = index;
        }

        public IndexItem GetIndex(string keyword)
        {
            // A hit is returned only while it is under seven whole days old. Otherwise a fresh
            // value is fetched.
            if (cache.ContainsKey(keyword) && (DateTime.Now - cache[keyword].UpdateTime).Days < 7)
                return cache[keyword];
            else
            {
                IndexItem item = new IndexItem() { keyword = keyword, Index = RankingRobot.BaiduIndex(keyword), UpdateTime = DateTime.Now };
                if (cache.ContainsKey(keyword))
                {
                    // The dictionary takes the new object, while the first matching list item only
                    // gets its values copied. After this, the two hold different objects.
                    cache[keyword] = item;
                    items.First(it => it.keyword == keyword).Index = item.Index;
                    items.First(it => it.keyword == keyword).UpdateTime = item.UpdateTime;
                }
                else
                {
                    cache[keyword] = item;
                    this.items.Add(item);
                }
                return item;
            }
        }

    }
}
