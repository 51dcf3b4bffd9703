/*
 * Downloads pages for a Baidu-based news source. GetEntryList reads a ranking page for a tag and
 * builds one news-search UrlItem for each matched keyword. GetContent fetches a page and keeps
 * only the text from a fixed marker onward. Both methods fetch through Webutil.FindWebpage, and
 * GetContent throws BaiduAccessException after incrementing a static failure count that all
 * instances share.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Valletor.ValmeTro;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    //百度来源的处理类。
    public class BaiduNewsSource : NewsSource
    {
        private string pageid;
        /// <summary>
        /// Counts GetContent failures across every instance; it is incremented just before each
        /// BaiduAccessException thrown there and is never reset in this class.
        /// </summary>
        private static int failedCounter = 0;
        public static int FailedCounter
        {
            get { return BaiduNewsSource.failedCounter; }
        }
        //取得指定url的文章内容
        public StringBuilder GetContent(string url)
        {
            var p = Webutil.FindWebpage(url);
            string content = p.Text;
            if (string.IsNullOrEmpty(content))
            {
                BaiduNewsSource.failedCounter++;
                throw new BaiduAccessException("抓取失败，百度新闻字符串为空");
            }
            string s = "b[b][/b][/b]";

            // Everything before the first occurrence of the marker is discarded; if the marker is
            // absent, the call fails instead of returning the whole page.
            int i = content.IndexOf(s);
            if (i >= 0)
            {
                StringBuilder sb = new StringBuilder();
                content = content.Substring(i);
                // The tail is copied back in pieces of at most 30000 characters, so the result
                // holds the same text: a 65000-character tail gives 3 pieces of 30000, 30000 and
                // 5000, and an exact 60000 gives 3 pieces, the last one empty.
                int segment = content.Length / 30000 + 1;
                for (int j = 0; j < segment; j++)
                {
                    int length;
                    if (content.Length < 30000)
                        length = content.Length;
                    else
                        length = 30000;
                    sb.Append(content.Substring(0, length));
                    content = content.Substring(length);
                }
                return sb;
            }
            else
            {
                BaiduNewsSource.failedCounter++;
                throw new BaiduAccessException("过滤掉百度新闻多余部分时失败。");
            }
        }

        public string ID
        {
            get
            {
                return this.pageid;
            }
        }

        public List<UrlItem> GetEntryList(string tag, int limitCount)
        {
            List<UrlItem> list = new List<UrlItem>();

            var p = Webutil.FindWebpage("http://top.baidu.com/category.php?word=" + tag);
            var data = p.Text;

            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"<tr><td class=""keyword""[^>]+><a [^>]+>([^<]+)</a>\s*</td><td class=""last""><a href=""/detail/(\w+)""[^>]*>详情</a>");
            int count = re.Matches(data).Count;
            // A limit below 1 or above the match count means all matches; with 8 matches, 0 or 20
            // yields 8 items and 3 yields the first 3.
            if (limitCount > count || limitCount < 1)
                limitCount = count;
            for (int i = 0; i < limitCount; i++)
            {
                var a = re.Matches(data)[i].Groups[1].ToString();
                // Only the captured keyword, group 1, is used; it is URL-encoded into a news
                // search query and is also passed as the UrlItem's second argument.
                string url = "http://news.baidu.com/ns?word=" + Webutil.UrlEncode(a) + "&tn=news&from=news&cl=2&pn=0&rn=20&ct=1";
                list.Add(new UrlItem(url, a));
            }
            return list;
        }
        #region Constructors
        public BaiduNewsSource()
            : base()
        {
            this.pageid = "";
            //新闻的爬行时间，因为百度不支持按时间搜索新闻，因此过滤该项
            this.lastModified = DateTime.MinValue;
        }
        #endregion
    }

    public class BaiduAccessException : Exception
    {
        public BaiduAccessException(string message)
            : base(message)
        {
        }
    }
}
