/*
 * Static helpers around HttpWebRequest and HtmlAgilityPack for a crawler: fetching pages as text,
 * reading response headers, detecting a page's character set, probing whether a link is alive,
 * posting forms to collect cookies and downloading files. The GetHtml overloads and
 * GetPageEncoding all go through the long GetHtml overload, which logs failures through Tracer and
 * returns null instead of throwing. Extract turns a page's anchors into absolute, de-duplicated
 * UrlItem entries filtered by a regex.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Valletor.ValmeTro.Core;
using System.IO;

namespace Valletor.ValmeTro.SmartCollector
{
    public class HttpService
    {
        public const string DefaultAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2;)";

        /// <summary>
        /// Collects every anchor with an href, makes its target absolute against baseuri, keeps
        /// those matching urlpattern, and returns them in document order with the anchor's inner
        /// text as Name; a page without anchors gives an empty array.
        /// </summary>
        public static UrlItem[] Extract(Uri baseuri, string content, string urlpattern)
        {
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(content);
            var nodes = doc.DocumentNode.SelectNodes("//a[@href]");
            List<UrlItem> urllist = new List<UrlItem>();
            if (nodes == null)
                return urllist.ToArray();
            foreach(var node in nodes)
            {
                UrlItem ui = new UrlItem();
                var link = node.GetAttributeValue("href", "");
                var name = node.InnerText;
                if (link.StartsWith("//"))
                    link = "http:" + link;
                else if (Regex.Match(link, "^[^/:]+.[^/:.]+/").Success)
                    link = "http://" + link;
                else if (!link.StartsWith("http"))
                {
                    if (link.StartsWith("/"))
                    {
                        link = baseuri.Scheme + "://" + baseuri.Host + link;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(baseuri.AbsolutePath) || baseuri.AbsolutePath == "/")
                        {
                            link = baseuri.ToString().TrimEnd('/') + "/" + link;
                        }
                        else
                        {
                            string realpath = baseuri.AbsolutePath;
                            // A base path not ending in a slash names a file, so its last segment
                            // is removed with Path.GetDirectoryName and the link is resolved
                            // against the containing directory.
                            if (!baseuri.AbsolutePath.EndsWith("/"))
                            {
                                realpath = System.IO.Path.GetDirectoryName(realpath) + "/";
                            }
                            link = baseuri.Scheme + "://" + baseuri.Host + realpath + link;
                        }
                    }
                }
                else if (link.Trim().ToLower().StartsWith("mailto"))
                {
                    continue;
                }
                // A link that still isn't a valid absolute URI makes this constructor throw, and
                // nothing here catches it, so the exception leaves Extract.
                Uri u = new Uri(link);

                // A null or empty pattern keeps every link; otherwise the pattern is tested
                // case-insensitively against the normalized AbsoluteUri, not the raw href.
                if (!string.IsNullOrEmpty(urlpattern) && !Regex.IsMatch(u.AbsoluteUri, urlpattern, RegexOptions.IgnoreCase))
                    continue;
                // Duplicates are found by normalized URL with a linear scan, so the first anchor's
                // text is kept and later anchors to the same address are dropped.
                if(!urllist.Exists(x=>x.Url==u.AbsoluteUri))
                {
                    ui.Url = u.AbsoluteUri;
                    ui.Name = name;
                    urllist.Add(ui);
                }
            }
            return urllist.ToArray();
        }

        /// <summary>
        /// Returns the web name of the page's character set, taken from the Content-Type response
        /// header or else a meta tag; null when a meta tag names a charset the platform doesn't
        /// know, an empty string when none is found.
        /// </summary>
        public static string GetPageEncoding(string url)
        {
            // GetHtml fills only keys already present in this dictionary, so Content-Type is
            // pre-seeded with an empty value to request that header.
            var headers = new Dictionary<string, string> { { "Content-Type", "" } };
            string src = GetHtml(url, "UTF-8", "", DefaultAgent, null, null, "", "", headers, true) ?? "";
            string HttpContentType = headers["Content-Type"] ?? "";
            Encoding HttpCharSet = null;//获取服务器响应字符集.

            // The charset must follow other text, as in "text/html; charset=utf-8", which yields
            // "utf-8"; everything after "charset=" goes to Encoding.GetEncoding without a try, so
            // an unknown name throws to the caller.
            if (HttpContentType.LastIndexOf("charset=") > 0)
            {
                HttpCharSet = Encoding.GetEncoding(HttpContentType.Substring(HttpContentType.LastIndexOf("charset=") + "charset=".Length));
                return HttpCharSet.WebName;
            }
            else
            {
                //在HTML中查找Meta属性中的编码类型 

                //<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
                Match metaMatch = Regex.Match(src, @"<meta\b[^<>]*?\bhttp-equiv[\s""':=]+Content-Type[^<>]*?>",
                                              RegexOptions.Multiline | RegexOptions.IgnoreCase);
                // Only reached with no header charset; this matches an http-equiv Content-Type
                // meta tag, and the <meta charset> form below is tried only when such a tag exists
                // but yields no charset.
                if (metaMatch.Success)
                {
                    //得到<Meta>标签中的Http-Equiv属性表示的编码类型 
                    Match charsetMatch = Regex.Match(metaMatch.Value,
                                                     @"\bcharset=(?<charset>[""']?\d?[.\w-]+)""?",
                                                     RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    HttpContentType = charsetMatch.Success ? charsetMatch.Groups["charset"].Value : "";
                    int i = HttpContentType.IndexOf(";");
                    if (i != -1)
                        HttpContentType = HttpContentType.Substring(0, i);
                    if (HttpContentType != "")
                    {
                        try
                        {
                            HttpCharSet = Encoding.GetEncoding(HttpContentType);
                            return HttpCharSet.WebName;
                        }
                        catch (Exception ex)
                        {
                            // An unrecognized charset name is logged and reported as null, which
                            // callers can tell apart from the empty string meaning nothing was
                            // found.
                            Tracer.Error("HttpService.GetPageEncoding: " + url + " finished in error: " + ex.Message);
                            return null;
                        }
                    }
                    else
                    {
                        //<meta charset="utf-8" />
                        metaMatch = Regex.Match(src, @"<meta\b[^<>]*?\bcharset=?\b\s*""[\s""':=]*(?<charset>[^'""\>]*)\b[^<>]*?>",
                                              RegexOptions.Multiline | RegexOptions.IgnoreCase);
                        if (metaMatch.Success)
                        {
                            //得到<Meta>标签中的Http-Equiv属性表示的编码类型 
                            charsetMatch = Regex.Match(metaMatch.Value,
                                                             @"\bcharset=(?<charset>[""']?\d?[.\w-]+)""?",
                                                             RegexOptions.Multiline | RegexOptions.IgnoreCase);
                            i = HttpContentType.IndexOf(";");
                            if (i != -1)
                                HttpContentType = HttpContentType.Substring(0, i);
                            HttpContentType = charsetMatch.Success ? charsetMatch.Groups["charset"].Value : "";
                            if (HttpContentType != "")
                            {
                                try
                                {
                                    HttpCharSet = Encoding.GetEncoding(HttpContentType);
                                    return HttpCharSet.WebName;
                                }
                                catch (Exception ex)
                                {
                                    Tracer.Error("HttpService.GetPageEncoding: " + url + " finished in error: " + ex.Message);
                                    return null;
                                }
                            }
                        }
                    }
                }
            }
            // Returned when there is no header charset and no meta tag yields one.
            return "";
        }
        /// <summary>
        /// Sends a HEAD request and waits on it through BeginGetResponse/EndGetResponse; a
        /// successful response counts as live, as do 403, 405 and 501, which show a server that
        /// answered but refused HEAD. Other WebExceptions, including ones with no response, give
        /// false; other exception types are not caught.
        /// </summary>
        public static bool IsActiveLink(string url)
        {
            try
            {
                System.Net.HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(url);

                request.Method = "HEAD";
                request.EndGetResponse(request.BeginGetResponse(null, null));
                return true;
            }
            catch (System.Net.WebException ex)
            {
                HttpWebResponse errresp = ex.Response as HttpWebResponse;
                if (errresp != null)
                {
                    switch (errresp.StatusCode)
                    {
                        case HttpStatusCode.Forbidden:
                        case HttpStatusCode.MethodNotAllowed:
                        case HttpStatusCode.NotImplemented:
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Posts postData, encoded with enc, as a form and returns a cookie container holding the
        /// response's cookies; network and HTTP errors are not caught and reach the caller.
        /// </summary>
        public static CookieContainer GetCookie(string url, string postData, Encoding enc)
        {
            byte[] data = enc.GetBytes(postData);
            Uri u = new Uri(url);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(u);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.ContentLength = data.Length;
            req.CookieContainer = new CookieContainer();
            Stream outstream = req.GetRequestStream();
            outstream.Write(data, 0, data.Length);
            outstream.Close();
            HttpWebResponse httpWebResponse = (HttpWebResponse)req.GetResponse();
            using (Stream resp = httpWebResponse.GetResponseStream())
            {
            }
            req.CookieContainer.Add(httpWebResponse.Cookies);
            return req.CookieContainer;
        }
        /// <summary>
        /// Performs a GET and returns every response header as "Name:Value" lines joined by CRLF,
        /// trimmed at the ends; on any exception its message is returned instead, so callers get a
        /// string either way.
        /// </summary>
        public static string GetHeader(string url, string encoding, string cookie)
        {
            string strBuff = "";

            Uri u = new Uri(url);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(u);
            req.Accept = "*/*";
            req.AllowAutoRedirect = true;
            if (string.IsNullOrEmpty(cookie) == false)
            {
                req.CookieContainer = new CookieContainer();
                req.CookieContainer.SetCookies(u, cookie);
            }

            req.UserAgent = DefaultAgent;
            req.Method = "GET";
            HttpWebResponse httpWebResponse;
            try
            {
                httpWebResponse = (HttpWebResponse)req.GetResponse();
                foreach (string key in httpWebResponse.Headers.Keys)
                {
                    strBuff += key + ":" + httpWebResponse.Headers[key] + "\r\n";
                }
                using (Stream resp = httpWebResponse.GetResponseStream())
                {
                }
            }
            catch (Exception e)
            {
                strBuff = e.Message;
            }
            return strBuff.Trim();
        }

        /// <summary>
        /// Returns the outer HTML of every meta element, one per line, or an empty string when
        /// there are none.
        /// </summary>
        public static string ExtractMeta(string html)
        {
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);
            var targetNode = doc.DocumentNode;
            StringBuilder Meta = new StringBuilder(200);
            GetMeta(targetNode, Meta);
            return Meta.ToString();
        }
        /// <summary>
        /// Returns the text of every title element, each followed by a line break; empty when the
        /// page has no title element.
        /// </summary>
        public static string ExtractTitle(string html)
        {
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);
            var targetNode = doc.DocumentNode;
            StringBuilder Title = new StringBuilder(200);
            GetTitle(targetNode, Title);
            return Title.ToString();
        }
        /// <summary>
        /// Depth-first walk: a matching node's text is appended and its children are not searched
        /// further; every other node is recursed into.
        /// </summary>
        private static void GetTitle(HtmlAgilityPack.HtmlNode node, StringBuilder Title)
        {
            var nodes = node.ChildNodes;
            foreach (var n in nodes)
            {
                if( n.Name=="title")
                {
                    Title.AppendLine(n.InnerText);
                }
                else
                {
                    GetTitle(n, Title);
                }
            }
        }
        private static void GetMeta(HtmlAgilityPack.HtmlNode node, StringBuilder Meta)
        {
            var nodes = node.ChildNodes;
            foreach (var n in nodes)
            {
                if( n.Name=="meta")
                {
                    Meta.AppendLine(n.OuterHtml);
                }
                else
                {
                    GetMeta(n, Meta);
                }
            }
        }
#pragma warning disable 0618
        public static string GetHtml(string url, string encoding, string cookie, string agent)
        {
            return GetHtml(url, encoding, cookie, agent, null, null, "", "", null, true);
        }

        public static string GetHtml(string url)
        {
            return GetHtml(url, "UTF-8");
        }
        public static string GetHtml(string url, string encoding)
        {
            return GetHtml(url, encoding, "");
        }

        /// <summary>
        /// POST when postdata is given, GET otherwise; copies requested response headers into
        /// fetchHeaders and, if fetchContent is set, reads the body as text. Returns the body, or
        /// null when fetchContent is false or any exception occurs, which is logged through Tracer.
        /// </summary>
        public static string GetHtml(string url, string encoding, string cookie, string agent, CookieContainer cookieContianer, byte[] postdata, string contentType, string referer,
                                     Dictionary<string, string> fetchHeaders, bool fetchContent, IWebProxy proxy = null)
        {
            string page = null;
            // Parsed outside the try, so a malformed URL throws to the caller instead of yielding
            // null.
            Uri u = new Uri(url);

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(u);
                req.Accept = "*/*";
                req.AllowAutoRedirect = true;
                req.KeepAlive = true;
                req.ContentType = contentType;
                req.Referer = referer;
                req.UserAgent = agent;
                if (proxy != null)
                    req.Proxy = proxy;
                if (!string.IsNullOrEmpty(cookie))
                {
                    req.CookieContainer = new CookieContainer();
                    // The cookie string is "name=value" pairs split on ';', each split at its
                    // first '=' so "t=a=b" gives name t and value a=b, all scoped to the request
                    // host; a pair without '=' throws, which the catch turns into null.
                    foreach (var c in cookie.Split(';'))
                        req.CookieContainer.Add(new Cookie(c.Split('=')[0], c.Split(new char[] { '=' }, 2)[1], null, u.Host));
                }

                if (postdata != null)
                {
                    req.Method = "POST";
                    req.ContentLength = postdata.Length;
                    req.CookieContainer = cookieContianer;
                    Stream outstream = req.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }
                else
                {
                    req.Method = "GET";
                }
                HttpWebResponse httpWebResponse = (HttpWebResponse)req.GetResponse();
                foreach (string key in httpWebResponse.Headers.Keys)
                {
                    // Only keys the caller put in fetchHeaders are filled, matched with that
                    // dictionary's own key comparer.
                    if (fetchHeaders != null && fetchHeaders.ContainsKey(key))
                    {
                        fetchHeaders[key] = httpWebResponse.Headers[key];
                    }
                }
                // With fetchContent false the result stays null even on success, so such callers
                // rely on fetchHeaders alone.
                if (fetchContent)
                {
                    using (Stream resp = httpWebResponse.GetResponseStream())
                    {
                        // An empty encoding lets StreamReader use its default UTF-8 decoding with
                        // byte-order-mark detection; an unknown encoding name throws and ends as a
                        // null result.
                        using (StreamReader sr = string.IsNullOrEmpty(encoding) ? (new StreamReader(resp)) : (new StreamReader(resp, Encoding.GetEncoding(encoding))))
                        {
                            page = sr.ReadToEnd();
                            sr.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.Error(e.Message + "\r\n" + e.StackTrace);
                page = null;
            }


            return page;
        }

        public static string GetHtml(string url, string encoding, string cookie)
        {
            return GetHtml(url, encoding, cookie, DefaultAgent);
        }

        /// <summary>
        /// Same as the three-argument overload but with a user agent picked by UAManager on each
        /// call.
        /// </summary>
        public static string GetHtmlWithAgent(string url, string encoding, string cookie)
        {
            return GetHtml(url, encoding, cookie, UAManager.Instance.GetRandomUserAgent());
        }

        public static bool DownloadFile(string url, string LocalPath)
        {
            // The body is saved byte for byte; a failed fetch writes nothing and returns false.
            try
            {
                new WebClient().DownloadFile(url, LocalPath);
                return true;
            }
            catch (Exception e)
            {
                Tracer.Error("HttpService.DownloadFile: " + url + " " + e.Message);
                return false;
            }
        }
#pragma warning restore 0618
    }
}
