namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A site of a web-stat account.
    /// </summary>
    public class WebStatSite
    {
        public string SiteID { get; set; }

        public string Name { get; set; }

        public string Host { get; set; }
    }
}
