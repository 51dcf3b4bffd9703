/*
 * Stores each site keyword as its own XML file in a keywords folder under the user's base
 * directory, tagged with the site's ID. Lookups load every stored entry and keep those whose site
 * ID matches, ignoring case. AddKeyword calls Exsited first, so a site gets a given keyword only
 * once, and then saves a new entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    [DontEncoding]
    public class KeywordConfig : Locatable
    {
        string _keyword;
        public string Keyword
        {
            get
            {
                // Null or empty becomes an empty string, so Exsited can call Equals on Keyword
                // without a null check; SiteID below has the same default for the site
                // comparisons.
                if (String.IsNullOrEmpty(_keyword))
                {
                    _keyword = "";
                }
                return _keyword;
            }
            set { _keyword = value; }
        }
        string _siteID;
        public string SiteID
        {
            get
            {
                if (String.IsNullOrEmpty(_siteID))
                {
                    _siteID = "";
                }
                return _siteID;
            }
            set { _siteID = value; }
        }

        public void Save()
        {
            String directory = Path.Combine(UserMagr.BaseDirectory, "keywords");
            // The file name comes from GetHashCode, and LocateFile is set before saving so the
            // entry records its own file.
            this.LocateFile = XmlWorkspace.GetFile(directory, GetHashCode().ToString(), true);
            this.Save(LocateFile);
        }

        public static List<KeywordConfig> GetAllKeyword(SiteInfo si)
        {
            List<KeywordConfig> result = new List<KeywordConfig>();
            String directory = Path.Combine(UserMagr.BaseDirectory, "keywords");
            // Reads every stored entry under the "keyword" name with empty package and metadata
            // filters; the loop below does the matching by site.
            InternalList<KeywordConfig> ks = new InternalList<KeywordConfig>("keyword", LocatorPackageList.EmptyFilter, LocatorMetaDataList.EmptyFilter);
            foreach (var k in ks)
            {
                if (k.SiteID.Equals(si.GetID(), StringComparison.CurrentCultureIgnoreCase))
                {
                    result.Add(k);
                }
            }
            return result;
        }

        public static void RemoveKeywords(SiteInfo si)
        {
            String directory = Path.Combine(UserMagr.BaseDirectory, "keywords");
            InternalList<KeywordConfig> ks = new InternalList<KeywordConfig>("keyword", LocatorPackageList.EmptyFilter, LocatorMetaDataList.EmptyFilter);
            ks.BeginChange();
            foreach (var k in ks)
            {
                if (k.SiteID.Equals(si.GetID(), StringComparison.CurrentCultureIgnoreCase))
                {
                    ks.Remove(k);
                }
            }
            ks.EndChange();
        }

        public static KeywordConfig Exsited(SiteInfo si, string keyword)
        {
            List<KeywordConfig> kws = GetAllKeyword(si);
            foreach (var kw in kws)
            {
                if (kw.Keyword.Equals(keyword, StringComparison.CurrentCultureIgnoreCase))
                {
                    return kw;
                }
            }
            return null;
        }

        public static KeywordConfig AddKeyword(SiteInfo si, string keyword)
        {
            // Returns null when the site already has this keyword with case ignored; for example,
            // adding "SEO" after "seo" gives null and saves nothing.
            if (Exsited(si, keyword) != null) return null;

            KeywordConfig k = new KeywordConfig();
            k.SiteID = si.GetID();
            k.Keyword = keyword;
            k.Save();
            return k;
        }
    }
}
