using System;
using System.Xml.Serialization;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class DomainInfo
    {
        /// <summary>
        /// The site's name, from its homepage.
        /// </summary>
        public String site_name;

        /// <summary>
        /// The homepage's Google PR.
        /// </summary>
        public String PR;

        /// <summary>
        /// The domain's registration record (kept for 30 days).
        /// </summary>
        [XmlIgnore]
        public WhoisInfo WhoisInfo
        {
            get { return WhoisInfo.GetWhoisInfo(GetDomain(Domain)); }
        }

        public void RefreshPRRankInfo()
        {
            PR = new GoogleSite(GoogleCookie.GetGoogleCookie()).GetRank("http://" + GetDomain(Domain) + "/");
        }

        /// <summary>
        /// Sets one of the details by its name (SiteName).
        /// </summary>
        public void Update(string name, object value)
        {
            if (name == "SiteName")
            {
                site_name = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Reads the IP, homepage title and expiry date again.
        /// </summary>
        public void RefreshData()
        {
            IP = GetIP(Domain);
            Title = GetTitle(Domain);
            Expiredate = ExpiredDate(Domain);
        }
    }
}
