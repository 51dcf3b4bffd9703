using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// What the site monitor's main window keeps per site: keywords, limits, and its tab and browser.
    /// </summary>
    public partial class SiteInfo
    {
        [XmlIgnore]
        public string Guid
        {
            get { return ID; }
            set { ID = value; }
        }

        /// <summary>
        /// The site's hosts: the domain, and the domain with www.
        /// </summary>
        [XmlIgnore]
        public string[] HostArray
        {
            get
            {
                string bare = Host.StartsWith("www.") ? Host.Substring(4) : Host;
                return new string[] { bare, "www." + bare };
            }
        }

        /// <summary>
        /// The keywords the user entered for the site, one line each.
        /// </summary>
        public string Keywordlist { get; set; }

        /// <summary>
        /// The user's keywords; null when the user entered none.
        /// </summary>
        [XmlIgnore]
        public string Keyword
        {
            get { return Keywordlist; }
        }

        /// <summary>
        /// Keywords taken from the site's own pages when the user entered none.
        /// </summary>
        public string MixedKeyword { get; set; }

        [XmlIgnore]
        public string SiteKeywordFinal
        {
            get { return string.IsNullOrEmpty(Keyword) ? MixedKeyword : Keyword; }
        }

        public int LimitKeyword { get; set; }

        public int LimitSite { get; set; }

        /// <summary>
        /// The page the site's measures are taken from: its homepage.
        /// </summary>
        public Uri GetMonitoringUrl()
        {
            return new Uri(Url);
        }

        public void SetNewHost(string host)
        {
            Host = host;
        }

        private readonly System.Collections.Generic.Dictionary<string, object> properties = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// Data the window's commands hand on with the site (e.g. "SearchedKeywords").
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.Dictionary<string, object> Properties
        {
            get { return properties; }
        }

        [XmlIgnore]
        public SiteTabPage Tab { get; set; }

        [XmlIgnore]
        public WebBrowser WebBrowser { get; set; }
    }

    public enum Fixed3DStyles
    {
        Normal, Selected
    }

    /// <summary>
    /// The tab of a site in the main window.
    /// </summary>
    public class SiteTabPage : Crownwood.DotNetMagic.Controls.TabPage
    {
        public Fixed3DStyles Fixed3DStyle
        {
            get { return Selected ? Fixed3DStyles.Selected : Fixed3DStyles.Normal; }
        }
    }
}
