/*
 * Pulls news links for a search term from a Google News results page, keeps only links that lead
 * outside Google, and counts searches whose page came back empty in one counter shared by all
 * instances.
 */
using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using System.Xml.XPath;

namespace Valletor.ValmeTro.SmartCollector
{
    public class GoogleNewsSource : NewsSource
    {
        /// <summary>
        /// Counts search pages that came back empty.
        /// </summary>
        private static int failedCounter;
        static GoogleNewsSource()
        {
            failedCounter = 0;
        }
        public static int FailedCounter
        {
            get
            {
                return failedCounter;
            }
        }
        public string GetContent(string url)
        {
            return HttpService.GetHtml(url);
        }
        
        public string ID
        {
            get
            {
                return Id;
            }
        }

        const string SearchUrl = "http://news.google.com/news?q=";

        public List<UrlItem> Extract(string html)
        {
            // The pattern keeps http and https URLs whose host part, up to the first slash,
            // contains no "google.", so links back into Google itself are dropped.
            return ExtractLinks(SearchUrl, html, @"^https?://(?![^/]*google\.)");
        }

        public List<UrlItem> GetEntryList(string tag, int limitCount)
        {
            string html = Webutil.FindWebpage(SearchUrl + Webutil.UrlEncode(tag)).Text;
            if (html == "")
                failedCounter++;
            return Limit(Extract(html), limitCount);
        }
    }
}
