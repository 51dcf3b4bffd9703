using System;
using System.Net;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Reads Baidu keyword trends with the account's cookie; FlushSession keeps the session alive.
    /// </summary>
    public class BaiduKeywordTrendGetter
    {
        private readonly string url;
        private readonly Uri bfb;
        private readonly string cookie;

        public BaiduKeywordTrendGetter(string url, Uri bfb, string cookie)
        {
            this.url = url;
            this.bfb = bfb;
            this.cookie = cookie;
        }

        public void FlushSession()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(bfb);
            request.Headers.Add(HttpRequestHeader.Cookie, cookie);
            request.Referer = url;
            request.GetResponse().Close();
        }
    }
}
