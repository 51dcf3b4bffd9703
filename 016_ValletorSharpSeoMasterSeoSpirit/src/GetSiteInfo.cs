using System.Collections.Specialized;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// What a domain's homepage tells of its site: its name (the page title); null when the page
    /// can't be had.
    /// </summary>
    public static class GetSiteInfo
    {
        public static StringDictionary GetSiteInfoByDomain(string domain)
        {
            string title = DomainInfo.GetTitle(domain);
            if (title.Length == 0)
            {
                return null;
            }
            StringDictionary sd = new StringDictionary();
            sd["SiteName"] = title;
            return sd;
        }
    }
}
