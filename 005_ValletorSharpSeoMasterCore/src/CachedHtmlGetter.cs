/*
 * Caches downloaded page text per URL for 60 seconds, fetching through HttpService with a fixed
 * browser user agent. When no encoding is given, it first probes the page's charset with a
 * separate request. The static map's own lock covers only lookup and insertion, and each entry is
 * then locked while it is checked and refreshed. As a result, callers for different URLs fetch in
 * parallel, while callers for the same URL wait and reuse one result. Clear empties the map.
 */
using System;
using HtmlAgilityPack;
using Valletor.ValmeTro.Core;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Valletor.SharpSeoMaster.Core
{
	public class CachedHtmlGetter
	{
        static Dictionary<string, UrlContent> urlContentMap = new Dictionary<string, UrlContent>();
        public static string GetHtml(string url, string encoding, string cookie)
        {
            return HttpService.GetHtml(url, encoding, cookie, "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2;");
        }

        public static string GetUrlContent(string url)
        {
            return GetUrlContent(url, null, "");
        }

        /// <summary>
        /// Entries are keyed by url alone, so for up to 60 seconds a call with a different encoding
        /// or cookie gets the text fetched by the earlier call.
        /// </summary>
        public static string GetUrlContent(string url, string encoding, string cookie)
        {
            UrlContent urlContent = null;
            lock (urlContentMap)
            {
                if (urlContentMap.ContainsKey(url))
                {
                    urlContent = urlContentMap[url];
                }
                else
                {
                    urlContent = new UrlContent();
                    urlContent.url = url;
                    urlContentMap.Add(url, urlContent);
                }
            }
            lock (urlContent)
            {
                if (urlContent.content == null || urlContent.expiretime < DateTime.Now)
                {
                    try
                    {
                        if (encoding == null)
                        {
                            encoding = GetPageEncoding(urlContent.url);
                        }
                        // An empty name falls back to gb2312; GetPageEncoding returns one for
                        // charset="utf-8", where the capture stops at the quote.
                        if (encoding == null || encoding == "")
                        {
                            encoding = "gb2312";
                        }
                        urlContent.content = GetHtml(urlContent.url, encoding, cookie);
                        urlContent.expiretime = DateTime.Now.AddSeconds(60);
                    }catch(Exception error){
                        urlContent.content = "";
                        urlContent.expiretime = DateTime.Now.AddSeconds(-1);
                    }
                }
            }
            return urlContent.content;
        }

        public static string GetPageEncoding(string url)
        {
            Uri uri = new Uri(url);
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(uri);
            req.Accept = "*/*";
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            req.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2;";
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            // Captures word characters and hyphens after charset=, so text/html; charset=utf-8
            // gives utf-8.
            Regex charsetReg = new Regex("charset=([\\w-]*)\\.*");
            Match m;
                try {
                    // Every response header value is tried first; an exception while scanning is
                    // swallowed and the body is searched instead.
                    foreach (string header in res.Headers.Keys) { 
                        m = charsetReg.Match(res.Headers[header]);
                        if (m.Success) {
                            res.Close();
                            return m.Groups[1].ToString();
                        }
                    }
                }
                catch {
                }
            Stream rs = res.GetResponseStream();
            Encoding enc = Encoding.Default;
            StreamReader sr = new StreamReader(rs, enc);
            string line = sr.ReadLine();
            try
            {
                // Reads at most 50 lines of the body, decoded with the system default encoding,
                // and returns the first charset match; the finally block closes the response and
                // reader on either path.
                for (int i = 0; line != null && i++ < 50; )
                {
                    m = charsetReg.Match(line);
                    if (m.Success)
                    {
                        return m.Groups[1].ToString();
                    }
                    line = sr.ReadLine();
                }
            }
            finally {
                res.Close();
                sr.Close();
            }
            return "gb2312";
        }

        /// <summary>
        /// Entries a caller already holds are detached, not stopped; their fetch still finishes but
        /// no longer feeds the map.
        /// </summary>
        public static void Clear()
        {
            lock (urlContentMap)
            {
                urlContentMap.Clear();
            }
        }

	}

}
