/*
 * Reads an RSS feed from the URL given at construction. GetEntryList turns the parsed feed into at
 * most limitCount UrlItems built from each item's link and title. GetRssInfo fills a caller's
 * Hashtable, keyed by item position, with one table per recent item that merges channel-level and
 * item-level element texts. GetRssInfo also updates LastModified, so the result of a repeated call
 * depends on the value an earlier call left behind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Valletor.ValmeTro;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// Rss来源的处理类。
    /// </summary>
    public class RssNewsSource : NewsSource
    {
        protected string rssTitle;
        protected string rssLink;
        protected string rssUrl;
        protected string rssDescription;
        protected DateTime rssLastModi;
        protected DateTime rssPubDate;
        protected string rssAuthor;
        protected string rssTags;
        protected string title;
        protected string link;
        protected string description;
        protected DateTime pubDate;
        protected string author;
        private XmlDocument xDoc;

        #region IDataSource reference implementations
        public List<UrlItem> GetEntryList(string tag, int limitCount)
        {
            var list = new List<UrlItem>();
            var p = Webutil.FindWebpage(this.rssUrl);
            var data = p.Text;
            var rssmdl = str2items(data);
            // A limit below 1 or beyond the parsed item count takes every item; otherwise the
            // first limitCount items are taken in feed order.
            if (limitCount>rssmdl.Count||limitCount<1)
            {
                limitCount = rssmdl.Count;
            }
            for (var i = 0; i < limitCount; i++)
            {
                list.Add(new UrlItem(rssmdl[i].link, rssmdl[i].title));
            }
            return list;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// RssNewsSource的构造函数。
        /// </summary>
        /// <param name="strUrl">对应的Rss源地址（URL）。</param>
        public RssNewsSource(string strUrl) : base(strUrl)
        {
            rssTitle = "";
            rssLink = "";
            rssUrl = strUrl;
            rssDescription = "";
            rssLastModi = DateTime.Now;
            rssPubDate = DateTime.Now;
            rssAuthor = "";
            rssTags = "";
        }
        #endregion

        #region Methods
        /// <summary>
        /// 用Rss内容填充哈希表（键为各个Rss属性）。
        /// </summary>
        /// <param name="hs">要填充的哈希表（未填充前应为空）。</param>
        /// <param name="_pubDate">Rss项的发布时间段长度（以天为单位）。</param>
        public void GetRssInfo(ref Hashtable hs, string _pubDate)
        {
            xDoc = new XmlDocument();
            // With no resolver, loading the feed does not fetch external entities or DTDs.
            xDoc.XmlResolver = null;

            // The period is a day count given as text and may be fractional; a non-numeric value
            // makes double.Parse throw before anything is fetched. For "1.5", the cutoff dt0 is 36
            // hours before now.
            double dbPubDate = double.Parse(_pubDate);
            DateTime dt0 = DateTime.Now.AddDays(0 - dbPubDate);
            xDoc.LoadXml(HttpGet());

            // The feed is processed only when its lastBuildDate is newer than LastModified, so a
            // second call on an unchanged feed adds nothing to the table. A feed without the
            // optional lastBuildDate counts as built now and is always processed.
            XmlNode lastBuildDate = xDoc.SelectSingleNode("rss/channel/lastBuildDate");
            DateTime buildDate = lastBuildDate == null ? DateTime.Now : DateTime.Parse(lastBuildDate.InnerText);
            if (LastModified < buildDate)
            {
                LastModified = buildDate;
                int i = 0;
                int length = xDoc.SelectNodes("rss/channel/item").Count;
                for (; ; i++)
                {
                    if (i > length - 1) break;
                    // An item without the optional pubDate counts as published now.
                    XmlNode pubDate = xDoc.DocumentElement.SelectNodes("/rss/channel/item")[i].SelectSingleNode("pubDate");
                    DateTime itemTime = pubDate == null ? DateTime.Now : DateTime.Parse(pubDate.InnerText);
                    // The scan stops at the first item older than the cutoff, so later items are
                    // not examined even if they are newer: with items aged 1, 3 and 0.5 days and a
                    // 2-day period, only index 0 is added.
                    if (itemTime < dt0) break;
                    Hashtable _hs = new Hashtable();
                    // Channel elements are written first and item elements second, so an item's
                    // title, link or description replaces the channel's value under the same key.
                    foreach (XmlNode nd in xDoc.DocumentElement.SelectNodes("/rss/channel")[0].ChildNodes)
                    {
                        if (nd.Name == "item") continue;
                        _hs[nd.Name] = ReplaceHTMLSpecialChar(nd.InnerText);
                    }
                    foreach (XmlNode nd in xDoc.DocumentElement.SelectNodes("/rss/channel/item")[i].ChildNodes)
                    {
                        _hs[nd.Name] = ReplaceHTMLSpecialChar(nd.InnerText);
                    }
                    // Keys are item indexes starting at 0, so Hashtable.Add throws if the caller's
                    // table already holds such an integer key.
                    hs.Add(i, _hs);
                }
            }
        }

        public void GetInfo(ref ArrayList list)
        {
        }

        public string ID
        {
            get
            {
                // Always empty; this source has no page identifier.
                return "";
            }
        }
        #endregion
    }
}
