/*
 * Downloads a tag's browse listing page and pulls question links out of it, counting downloads
 * that come back empty. GetEntryList drives the chain: the URL-encoded tag is appended to
 * BrowseUrl, GetContent fetches that page, Extract hands the HTML to the inherited ExtractLinks
 * with BrowseUrl and "/question/", and Limit caps the result at limitCount. The failure count is
 * static, so every instance adds to the same number.
 */
using System.Collections.Generic;
using System.Web;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// 百度jia源。
    /// 百度贴吧源。
    /// （在进行采集源中，不用规整提取了吧！？）
    /// </summary>
    public class BaiduZhidaoSource : NewsSource
    {
        /// <summary>
        /// Only GetContent increments this, and nothing here resets it.
        /// </summary>
        private static int failedCounter = 0;
        /// <summary>
        /// 失败计数器。
        /// </summary>
        public static int FailedCounter
        {
            get
            {
                return failedCounter;
            }
        }
        const string BrowseUrl = "http://zhidao.baidu.com/browse/0?lm=0&tag=";

        /// <summary>
        /// 上下文有数据，不是去爬url啊
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetContent(string url)
        {
            string html = Webutil.FindWebpage(url).Text;
            // Only an exactly empty page counts as a failure, and the text is returned either way,
            // so callers still receive the empty string.
            if (html == "")
                failedCounter++;
            return html;
        }

        public string ID
        {
            get
            {
                return "BaiduZhidao";
            }
        }
        public List<UrlItem> Extract(string html)
        {
            return ExtractLinks(BrowseUrl, html, "/question/");
        }
        public List<UrlItem> GetEntryList(string tag, int limitCount)
        {
            //http://zhidao.baidu.com/browse/0?lm=0&tag=whyasksbefore
            //这是知道数据。
            return Limit(Extract(GetContent(BrowseUrl + Webutil.UrlEncode(tag))), limitCount);
        }
    }
}
