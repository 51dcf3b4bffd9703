using System;
using System.Collections.Generic;
using System.Web;
using HtmlAgilityPack;
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// The failure count is static, so every instance shares it.
    /// </summary>
    public class BaiduBlogSource : NewsSource
    {
        static int failedCounter = 0;

        /// <summary>
        /// The counter is read-only from outside.
        /// </summary>
        public static int FailedCounter
        {
            get { return BaiduBlogSource.failedCounter; }
        }
        
        public String GetContent(String url)
        {
            return "";
        }

        /// <summary>
        /// The ID is a constant, so every instance reports the same value.
        /// </summary>
        public String ID
        {
            get { return "BaiduBlog"; }
        }

        /// <summary>
        /// This returns null, not an empty list, so callers must check for null.
        /// </summary>
        public List<UrlItem> Extract(string html)
        {
            return null;
        }

        public List<UrlItem> GetEntryList(String tag, int limitCount)
        {
            return null;
        }


    }
}
