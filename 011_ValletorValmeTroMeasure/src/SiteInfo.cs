using System;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// A monitored site. Its ID names the site's own measure database.
    /// </summary>
    public partial class SiteInfo
    {
        public SiteInfo()
        {
            ID = System.Guid.NewGuid().ToString();
        }

        public string ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Domain of the site, e.g. www.example.com.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// Address the measures of this site are stored under.
        /// </summary>
        public string Url
        {
            get { return "http://" + Host; }
        }

        public string GetID()
        {
            return ID;
        }
    }
}
