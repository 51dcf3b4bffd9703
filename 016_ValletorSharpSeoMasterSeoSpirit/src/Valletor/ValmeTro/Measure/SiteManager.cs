using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;
using Valletor.SharpShooter.Base;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The user's sites, kept in the settings (Settings.SiteList); export and import as .tzs files.
    /// </summary>
    public class SiteManager
    {
        private readonly StatForm owner;

        public SiteManager(StatForm owner)
        {
            this.owner = owner;
            if (Settings.Default.SiteList == null)
            {
                Settings.Default.SiteList = new List<SiteInfo>();
            }
        }

        public List<SiteInfo> SiteList
        {
            get { return Settings.Default.SiteList; }
        }

        public SiteInfo FindHost(string host)
        {
            string[] hosts = SharpUri.GetHosts(host);
            if (hosts.Length == 0)
            {
                return null;
            }
            return SiteList.Find(si => si.Host == hosts[0]);
        }

        /// <summary>
        /// Adds a site under its bare domain with its measures; a site already in the list is kept.
        /// </summary>
        public SiteInfo AddSite(string host, string name, bool autoExtractKeywords)
        {
            string[] hosts = SharpUri.GetHosts(host);
            if (hosts.Length < 2)
            {
                return null;
            }
            SiteInfo si = FindHost(hosts[0]);
            if (si != null)
            {
                return si;
            }
            si = new SiteInfo();
            si.Host = hosts[0];
            si.Name = string.IsNullOrEmpty(name) ? hosts[0] : name;
            SiteList.Add(si);
            Save();
            owner.DataPreparer.AddSiteMeasures(si);
            MeasureItem keywords = owner.MeasureManager.MeasureItemList.Find(m => m.Host == si.Host && m.Name == Constant.MC_网站关键词);
            if (autoExtractKeywords && keywords != null)
            {
                owner.MeasureManager.RefreshMeasure(keywords.Key);
            }
            return si;
        }

        public void DeleteSite(string host)
        {
            SiteInfo si = FindHost(host);
            if (si == null)
            {
                return;
            }
            SiteList.Remove(si);
            owner.MeasureManager.RemoveSite(si.Host);
            Save();
        }

        /// <summary>
        /// Takes the keywords the site's keyword measure found as the site's mixed keyword (at most 80 characters).
        /// </summary>
        public void AutoExtractKeywords(string host)
        {
            SiteInfo si = FindHost(host);
            if (si == null)
            {
                return;
            }
            MeasureItem mi = owner.MeasureManager.MeasureItemList.Find(m => m.Host == si.Host && m.Name == Constant.MC_网站关键词);
            if (mi == null || mi.MeasureValue == null || string.IsNullOrEmpty(mi.MeasureValue.StringValue))
            {
                return;
            }
            string mixed = "";
            foreach (string kw in mi.MeasureValue.StringValue.Split(new char[] { Dal.Constant.SpliterChar }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                if (mixed.Length + kw.Length + 1 > 80)
                {
                    break;
                }
                mixed = mixed.Length == 0 ? kw : mixed + " " + kw;
            }
            si.MixedKeyword = mixed;
            Save();
        }

        public void Export(string path)
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<SiteInfo>));
            using (StreamWriter sw = new StreamWriter(path))
            {
                xs.Serialize(sw, SiteList);
            }
        }

        /// <summary>
        /// Adds the sites of an exported file that are not in the list yet, with their names, keywords and limits.
        /// </summary>
        public void Import(string path)
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<SiteInfo>));
            List<SiteInfo> sites;
            using (StreamReader sr = new StreamReader(path))
            {
                sites = (List<SiteInfo>)xs.Deserialize(sr);
            }
            foreach (SiteInfo imported in sites)
            {
                if (FindHost(imported.Host) != null)
                {
                    continue;
                }
                SiteInfo si = AddSite(imported.Host, imported.Name, false);
                if (si != null)
                {
                    si.Keywordlist = imported.Keywordlist;
                    si.MixedKeyword = imported.MixedKeyword;
                    si.LimitKeyword = imported.LimitKeyword;
                    si.LimitSite = imported.LimitSite;
                }
            }
            Save();
        }

        public void Save()
        {
            Settings.Default.Save();
        }
    }
}
