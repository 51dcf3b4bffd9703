using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The links waiting for their page to be crawled.
    /// </summary>
    public class LinkQueue
    {
        public readonly Queue<LinkCheck> Queue = new Queue<LinkCheck>();

        public void EnQueue(LinkCheck link)
        {
            lock (this) Queue.Enqueue(link);
        }

        public LinkCheck DeQueue()
        {
            lock (this) return Queue.Dequeue();
        }
    }

    /// <summary>
    /// The dead-link check of one site: every link seen (by address), the crawl of the site's own
    /// pages, and their PR through Google.
    /// </summary>
    public class LinkCheckManager
    {
        public readonly Hashtable AllLinks = new Hashtable();
        public readonly LinkQueue processLinkQueue = new LinkQueue();
        readonly GoogleSite google;

        /// <summary>
        /// The site's address without the closing "/", e.g. http://www.example.com
        /// </summary>
        public readonly string SpiderUrl;

        public LinkCheckManager(GoogleSite google, string host)
        {
            this.google = google;
            SpiderUrl = "http://" + host;
        }

        /// <summary>
        /// The addresses the crawl starts from: the site's home.
        /// </summary>
        public string[] GetSiteLinkUrlList()
        {
            return new string[] { SpiderUrl };
        }

        public LinkCheck GetLinkCheckByUrl(string url)
        {
            lock (AllLinks) return (LinkCheck)AllLinks[url];
        }

        public int GetStaticPageRank(string url)
        {
            return int.Parse(google.GetRank(url));
        }

        /// <summary>
        /// Asks for the link's address: its state, content type and size.
        /// </summary>
        public static void Check(LinkCheck link)
        {
            string html;
            Check(link, out html);
        }

        static void Check(LinkCheck link, out string html)
        {
            html = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(link.LinkUrl);
                request.Timeout = 15000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    link.ContentType = response.ContentType;
                    html = reader.ReadToEnd();
                    link.Length = response.ContentLength >= 0 ? response.ContentLength : html.Length;
                    link.State = LinkState.Success;
                }
            }
            catch (Exception)
            {
                link.State = LinkState.ReadError;
            }
        }

        /// <summary>
        /// Crawls the link's page: a page of the site gets its links (each checked) as OutLinks,
        /// and those are queued to be crawled in turn.
        /// </summary>
        public void ProcessLinkCheck(LinkCheck link)
        {
            string html;
            Check(link, out html);
            link.LinkState = link.State;
            if (link.State != LinkState.Success || !link.LinkUrl.StartsWith(SpiderUrl, StringComparison.OrdinalIgnoreCase)
                || !link.ContentType.Contains("html"))
                return;
            link.OutLinks = new ArrayList();
            Uri page = new Uri(link.LinkUrl);
            foreach (Match m in Regex.Matches(html, "<a\\s[^>]*?href\\s*=\\s*[\"']?([^\"'\\s>]+)[^>]*>", RegexOptions.IgnoreCase))
            {
                string href = m.Groups[1].Value;
                Uri uri;
                if (href.StartsWith("#") || href.ToLower().StartsWith("javascript:") || !Uri.TryCreate(page, href, out uri))
                    continue;
                Match title = Regex.Match(m.Value, "title\\s*=\\s*[\"']([^\"']*)", RegexOptions.IgnoreCase);
                Match target = Regex.Match(m.Value, "target\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase);
                AnchorInfo hx = new AnchorInfo { Title = title.Success ? title.Groups[1].Value : null, TargetWindow = target.Success ? target.Groups[1].Value : string.Empty };
                LinkCheck outLink = LinkCheck.CreateLink(link, hx, uri.GetLeftPart(UriPartial.Query));
                link.OutLinks.Add(outLink);
                bool known;
                lock (AllLinks) known = AllLinks.ContainsKey(outLink.LinkUrl);
                if (!known && outLink.LinkUrl.StartsWith(SpiderUrl, StringComparison.OrdinalIgnoreCase))
                    processLinkQueue.EnQueue(outLink);
            }
        }
    }
}
