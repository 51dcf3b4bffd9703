using System.IO;
using System.Xml.Serialization;
using Valletor.ValmeTro.Online.Service;

namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    /// <summary>
    /// Client of the tamper-proof web service: a site's record goes as XML to the service at Url.
    /// </summary>
    public class TamperproofWebService
    {
        public string Url { get; set; }

        private TamperproofStore Store
        {
            get
            {
                int i = Url.IndexOf("/WebService/");
                if (i < 0)
                {
                    i = Url.IndexOf("/CacheProvider/");
                }
                return new TamperproofStore(i < 0 ? Url : Url.Substring(0, i));
            }
        }

        public void UpdateTamperproof(Tamperproof tamperproof)
        {
            StringWriter sw = new StringWriter();
            new XmlSerializer(typeof(Tamperproof)).Serialize(sw, tamperproof);
            Store.Put(tamperproof.SiteID, sw.ToString());
        }

        /// <summary>
        /// The site's record, or a new empty one when the service has none.
        /// </summary>
        public Tamperproof GetTamperproof(string siteid)
        {
            string xml = Store.Get(siteid);
            Tamperproof tamperproof = xml == null ? new Tamperproof() : (Tamperproof)new XmlSerializer(typeof(Tamperproof)).Deserialize(new StringReader(xml));
            tamperproof.SiteID = siteid;
            if (tamperproof.WatchPointList == null)
            {
                tamperproof.WatchPointList = new System.Collections.Generic.List<WatchPoint>();
            }
            foreach (WatchPoint point in tamperproof.WatchPointList)
            {
                point.Tamperproof = tamperproof;
            }
            return tamperproof;
        }
    }
}
