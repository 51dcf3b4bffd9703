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
        /// Shared by all instances; nothing shown here increments it, so it reads zero.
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
        /// <summary>
        /// 上下文有数据，不是去爬url啊
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetContent(string url)
        {
            // Returns an empty string for any url without making a request.
            return "";
        }
        public string ID
        {

            get
            {
                return "";
            }
        }
        /// <summary>
        /// Always returns an empty, non-null list.
        /// </summary>
        public List<UrlItem> Extract(string html)
        {
            List<UrlItem> ret = new List<UrlItem>();

            return ret;
        }
        /// <summary>
        /// Returns null rather than an empty list, so callers must check before iterating.
        /// </summary>
        public List<UrlItem> GetEntryList(string tag, int limitCount)
        {
            //http://zhidao.baidu.com/browse/0?lm=0&tag=whyasksbefore
            //这是知道数据。
            return null;
        }
    }
}
