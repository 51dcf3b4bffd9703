using System;
using System.Xml;
using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Reads the measure definitions (Measures.xml, shipped in the program) and gives each site
    /// its measure items in the engine; {host} in a parameter is the site's host, {keyword}
    /// makes one item per keyword of the site and {friendlink} one per friend link of the site.
    /// </summary>
    public class DataPreparer
    {
        private readonly StatForm owner;
        private XmlNodeList definitions;

        public DataPreparer(StatForm owner)
        {
            this.owner = owner;
        }

        public bool XmlPrepared { get; private set; }

        public void PrepareFromXml()
        {
            XmlDocument doc = new XmlDocument();
            using (System.IO.Stream s = typeof(DataPreparer).Assembly.GetManifestResourceStream("Valletor.ValmeTro.Measure.Measures.xml"))
            {
                doc.Load(s);
            }
            definitions = doc.SelectNodes("/measures/measure");
            foreach (SiteInfo si in owner.SiteManager.SiteList)
            {
                AddSiteMeasures(si);
            }
            XmlPrepared = true;
        }

        public void AddSiteMeasures(SiteInfo si)
        {
            if (definitions == null)
            {
                return;
            }
            foreach (XmlElement e in definitions)
            {
                string type = e.GetAttribute("type");
                string param = e.GetAttribute("param").Replace("{host}", si.Host);
                string[] keywords = { "" };
                if (param.Contains("{keyword}"))
                {
                    keywords = (si.SiteKeywordFinal ?? "").Split(new char[] { ' ', '\r', '\n', Valletor.ValmeTro.Dal.Constant.SpliterChar }, StringSplitOptions.RemoveEmptyEntries);
                }
                else if (param.Contains("{friendlink}"))
                {
                    FriendLinkMan.Instance.InitSite(si.ID);
                    keywords = FriendLinkMan.Instance.GetSiteFriendLinks(si.ID).ConvertAll(l => l.LinkSiteUrl).ToArray();
                }
                foreach (string keyword in keywords)
                {
                    string p = param.Replace("{keyword}", keyword).Replace("{friendlink}", keyword);
                    if (owner.MeasureManager.MeasureItemList.Exists(mi => mi.Host == si.Host && mi.Name == type && mi.Param.Serialize() == p))
                    {
                        continue;
                    }
                    owner.MeasureManager.AddMeasure(si, type, p, e.GetAttribute("tag"));
                }
            }
        }
    }
}
