/*
 * Searches a blog search engine for a tag and keeps only result links whose path contains
 * "/blog/item/", then passes them through Limit with the caller's count. GetEntryList URL-encodes
 * the tag onto SearchUrl, then chains GetContent, Extract and Limit.
 */
using System;
using System.Collections.Generic;
using System.Web;
using HtmlAgilityPack;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    public class BaiduBlogSource : NewsSource
    {
        static int failedCounter = 0;

        public static int FailedCounter
        {
            get { return BaiduBlogSource.failedCounter; }
        }
        
        const string SearchUrl = "http://blogsearch.baidu.com/s?wd=";

        public String GetContent(String url)
        {
            string html = Webutil.FindWebpage(url).Text;
            // An empty page counts as a failure. The counter is static, so every instance adds to
            // the same count, and nothing here resets it.
            if (html == "")
                failedCounter++;
            return html;
        }

        public String ID
        {
            get { return "BaiduBlog"; }
        }

        public List<UrlItem> Extract(string html)
        {
            return ExtractLinks(SearchUrl, html, "/blog/item/");
        }

        public List<UrlItem> GetEntryList(String tag, int limitCount)
        {
            return Limit(Extract(GetContent(SearchUrl + Webutil.UrlEncode(tag))), limitCount);
        }


    }
}
