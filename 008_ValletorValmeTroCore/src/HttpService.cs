/*
 * Static helpers that fetch web pages and files over HTTP with WebRequest and that pull links,
 * titles and meta tags out of HTML. The GetHtml overloads and GetHtmlWithAgent all lead to the
 * full GetHtml overload. It builds the request from an optional cookie, agent, referer, content
 * type and POST body, then decompresses gzip or deflate bodies and decodes them with a named
 * encoding. When no encoding is given, GetPageEncoding first makes a separate request and looks
 * for a charset in the headers or in the first lines of the page. Links are found with a regular
 * expression, while titles and meta tags come from walking an HtmlAgilityPack document tree.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ICSharpCode.Core;
using System.IO.Compression;
using HtmlAgilityPack;
namespace Valletor.ValmeTro.Core
{
    /// <summary>
    ///获取或设置url的扩展方法
    /// </summary>
    public class HttpService
    {

        /// <summary>
        /// A fixed IE8 user-agent string that callers can pass as the agent argument.
        /// </summary>
        public const string DefaultAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2;)";

            /// <summary>
        /// 提取指定url里的所有url链接
        /// </summary>
        /// <param name="baseuri"></param>
        /// <param name="content"></param>
        /// <param name="urlpattern"></param>
        /// <returns></returns>
        public static UrlItem[] Extract(Uri baseuri, string content, string urlpattern)
        {

            string html = content;

            Regex reg = null;

            Match m = null;

            List<UrlItem> list = new List<UrlItem>();

            // Matches each <a ...>...</a> element, taking href from a single-quoted, double-quoted
            // or unquoted value and the inner text lazily up to the first </a>; all three
            // alternatives share the href group, so href is group 1 and the text is group 2.
            reg = new Regex(@"<a[^>]+href=\s*(?:'(?<href>[^']+)'|""(?<href>[^""]+)""|(?<href>[^>\s]+))\s*[^>]*>(?<text>.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

            m = reg.Match(html);



            while (m.Success)
            {

                string title = m.Groups[2].Value.Trim();

                string href = m.Groups[1].Value.Trim();

                try
                {

                    Uri hrefUri = new Uri(baseuri, href);

                    //过滤，只返回http,https的url
                    if ((hrefUri.Scheme == "http" || hrefUri.Scheme == "https") && hrefUri.AbsoluteUri.StartsWith(urlpattern))
                    {

                        // Only http or https links whose absolute URI begins with urlpattern get
                        // here, and that check is a plain prefix test rather than a pattern; the
                        // item keeps the raw href next to the resolved Uri.
                        UrlItem item = new UrlItem(href, title, hrefUri);

                        list.Add(item);
                    }
                }
                catch
                {
                }

                m = m.NextMatch();
            }

            // Links come back in document order, and duplicates are kept.
            return list.ToArray();

        }



        /// <summary>
        /// Sends its own request to url and returns the charset named in a response header, else
        /// the one named in the first 50 body lines read with the system default encoding, else
        /// "gb2312".
        /// </summary>
        public static string GetPageEncoding(string url)
        {

            Uri urr = new Uri(url);

            WebRequest wr = WebRequest.Create(urr);

            HttpWebResponse resp = (HttpWebResponse)wr.GetResponse();



            // With a header such as text/html; charset=utf-8 the group captures utf-8; it takes
            // only letters, digits, underscores and hyphens.
            Regex reg = new Regex(@"charset=([\w-]*)\.*");

            Match m;

            // Errors while reading the headers are swallowed, and the body scan still runs.
            try
            {
                foreach (string key in resp.Headers.Keys)
                {
                    m = reg.Match(resp.Headers[key]);
                    if (m.Success)
                    {
                        resp.Close();
                        return m.Groups[1].ToString();
                    }
                }
            }
            catch { }

            Stream stream = resp.GetResponseStream();

            Encoding encode = Encoding.Default;

            StreamReader sr = new System.IO.StreamReader(stream, encode);

            string content = sr.ReadLine();

            try
            {
                // The test i++ < 50 lets 50 lines through before stopping; a shorter body ends the
                // loop when ReadLine returns null.
                for (int i = 0; content != null && i++ < 50; content = sr.ReadLine())
                {
                    m = reg.Match(content);
                    if (m.Success)
                    {
                        return m.Groups[1].ToString();
                    }
                }

            }
            finally
            {
                resp.Close();
                sr.Close();
            }


            // Fallback when neither the headers nor the first lines name a charset.
            return "gb2312";
        }


        /// <summary>
        /// Returns true when a response arrives within 30 seconds with a status other than 400,
        /// 403, 404 or 502; a malformed URL or any exception from the request gives false.
        /// </summary>
        public static bool IsActiveLink(string url)
        {
            try
            {
                Uri urr = new Uri(url);

                WebRequest wr = WebRequest.Create(urr);

                wr.Timeout = 30000;

                HttpWebResponse resp = (HttpWebResponse)wr.GetResponse();

                if (resp.StatusCode == HttpStatusCode.BadRequest
                    || resp.StatusCode == HttpStatusCode.BadGateway
                    || resp.StatusCode == HttpStatusCode.NotFound
                    || resp.StatusCode == HttpStatusCode.Forbidden)
                    return false;
                else
                {
                    resp.Close();
                    return true;
                }

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// POSTs postData as a form to url with a fresh CookieContainer and returns that container
        /// with whatever cookies the response set, or null after logging any failure.
        /// </summary>
        public static CookieContainer GetCookie(string url, string postData, Encoding enc)
        {
            try
            {
                //post uri
                char[] bytes = postData.ToCharArray();
                Uri urr = new Uri(url);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(urr);
                // The length counts the encoding's preamble together with the encoded characters,
                // so that a byte-order mark written by the StreamWriter ahead of the text is
                // included.
                req.ContentLength = enc.GetByteCount(bytes) + enc.GetPreamble().Length;
                req.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2)";
                req.CookieContainer = new CookieContainer();
                req.Method = "POST";
                // The referer is set to the target URL itself.
                req.Referer = url;
                req.ContentType = "application/x-www-form-urlencoded";
                req.KeepAlive = true;
                req.Accept = "*/*";

                StreamWriter sw = new StreamWriter(req.GetRequestStream(), enc); //writing post data


                sw.Write(postData.ToCharArray(), 0, bytes.Length);
                sw.Close();
                // The response matters only for the cookies that the request's container collects
                // from it; its body is never read.
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                Console.WriteLine(req.CookieContainer.Count);
                res.Close();
                return req.CookieContainer;
            }
            catch (Exception e)
            {
                LoggingService.Error("Get cookie error.", e);
                return null;
            }

        }

        /// <summary>
        /// Returns the response headers as "name : value" lines, sending the cookie string as a raw
        /// cookie header; a null encoding makes GetPageEncoding issue an extra request before this
        /// one.
        /// </summary>
        public static string GetHeader(string url, string encoding, string cookie)
        {
            if (encoding == null)
            {
                encoding = GetPageEncoding(url);
            }

            Uri uri = new Uri(url);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);

            request.Headers.Add("cookie", cookie);
            StringBuilder sb = new StringBuilder();

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            foreach (string key in response.Headers.AllKeys)
            {
                sb.AppendLine(key + " : " + response.Headers[key]);
            }
            response.Close();

            return sb.ToString();
        }

        /// <summary>
        /// Returns one line per meta tag: "name : content" when both attributes exist, otherwise
        /// every attribute of the tag on its own line, so &lt;meta charset="utf-8"&gt; gives
        /// "charset : utf-8".
        /// </summary>
        public static string ExtractMeta(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            StringBuilder metas = new StringBuilder();
            GetMeta(doc.DocumentNode, metas);
            return metas.ToString();
        }

        public static string ExtractTitle(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            StringBuilder Title = new StringBuilder();
            GetTitle(doc.DocumentNode, Title);
            return Title.ToString();
        }

        /// <summary>
        /// Depth-first search that appends the inner text of each title element without descending
        /// into it; several titles are joined with no separator, and a page with none gives an
        /// empty string.
        /// </summary>
        private static void GetTitle(HtmlNode node, StringBuilder Title)
        {
            if (node.Name.ToLower() == "title")
            {
                Title.Append(node.InnerText);
            }
            else
            {
                foreach (HtmlNode childNode in node.ChildNodes)
                {
                    GetTitle(childNode, Title);
                }
            }
        }

        /// <summary>
        /// The search does not descend into meta elements but searches every other node
        /// recursively, and tag names are compared case-insensitively.
        /// </summary>
        private static void GetMeta(HtmlNode node, StringBuilder Meta)
        {
            if (node.Name.ToLower() == "meta")
            {
                if (node.Attributes["name"] != null && node.Attributes["content"] != null)
                {
                    Meta.AppendLine(node.Attributes["name"].Value + " : " + node.Attributes["content"].Value);
                }
                else
                {
                    foreach (HtmlAttribute attr in node.Attributes)
                    {
                        Meta.AppendLine(attr.Name + " : " + attr.Value);
                    }
                }
            }
            else
            {
                foreach (HtmlNode childNode in node.ChildNodes)
                {
                    GetMeta(childNode, Meta);
                }
            }

        }

        public static string GetHtml(string url, string encoding, string cookie, string agent)
        {
            // Passes null for the container, POST body, content type, referer and header
            // dictionary, which makes a GET request that returns the body.
            return GetHtml(url, encoding, cookie, agent, null, null, null, null, null, true);

        }

        public static string GetHtml(string url)
        {
            return GetHtml(url, null, null, null);
        }

        public static string GetHtml(string url, string encoding)
        {
            return GetHtml(url, encoding, null, null);
        }

        /// <summary>
        /// Makes one request, or two when encoding is null because GetPageEncoding fetches the page
        /// first, and returns the decoded body. Exceptions are not caught here: they reach the
        /// caller after the finally block has closed the response and the stream.
        /// </summary>
        public static string GetHtml(string url, string encoding, string cookie, string agent, CookieContainer cookieContianer, byte[] postdata, string contentType, string referer, Dictionary<string, string> fetchHeaders, bool fetchContent)
        {
            if (encoding == null)
            {
                encoding = GetPageEncoding(url);
            }

            Uri uri = new Uri(url);

            HttpWebResponse response = null;

            Stream respstre = null;

            HttpWebRequest request = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(uri);

                request.Accept = "*/*";
                // Advertises gzip and deflate, which are then decoded by hand below according to
                // ContentEncoding.
                request.Headers.Add("Accept-Encoding", "gzip, deflate");
                if (agent != null)
                    request.UserAgent = agent;

                if (cookie != null)
                    request.Headers.Add("cookie", cookie);

                if (referer != null)
                    request.Referer = referer;

                if (contentType != null)
                    request.ContentType = contentType;

                if (cookieContianer != null)
                    request.CookieContainer = cookieContianer;


                // A non-null postdata switches the method to POST and writes the bytes as given;
                // contentType is set separately and is never derived from the data.
                if (postdata != null)
                {
                    request.Method = "POST";
                    request.ContentLength = postdata.Length;

                    Stream newStream = request.GetRequestStream();
                    newStream.Write(postdata, 0, postdata.Length);
                    newStream.Close();
                }
                response = (HttpWebResponse)request.GetResponse();
                // Headers are added with Dictionary.Add, so a dictionary that already holds one of
                // the header names makes the call throw.
                if (fetchHeaders != null)
                {
                    foreach (string key in response.Headers.Keys)
                    {
                        fetchHeaders.Add(key, response.Headers[key]);
                    }
                }

                // With fetchContent false the call serves only for status and headers, and the
                // body is never read.
                if (!fetchContent)
                    return "";

                string enType = response.ContentEncoding;
                // Any other or missing content encoding is read as it arrives.
                if (enType == "gzip")
                {
                    respstre = new GZipStream(response.GetResponseStream(), CompressionMode.Decompress);
                }
                else if (enType == "deflate")
                    respstre = new DeflateStream(response.GetResponseStream(), CompressionMode.Decompress);
                else
                    respstre = response.GetResponseStream();


                Encoding encode = Encoding.Default;
				
                // An encoding name that Encoding.GetEncoding does not recognise throws here.
                if (encoding != null)
                    encode = Encoding.GetEncoding(encoding);
				
                StreamReader sr = new System.IO.StreamReader(respstre, encode);
                string content = "";

                content = sr.ReadToEnd();
                return content;

            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (respstre != null)
                {
                    respstre.Close();
                }
            }
        }

        public static string GetHtml(string url, string encoding, string cookie)
        {
            return GetHtml(url, encoding, cookie, null);
        }


        /// <summary>
        /// Same as the three-argument GetHtml but with a fixed IE7 user-agent string.
        /// </summary>
        public static string GetHtmlWithAgent(string url, string encoding, string cookie)
        {
            return GetHtml(url, encoding, cookie, "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2)");
        }


        /// <summary>
        /// Copies the response to LocalPath in 4096-byte blocks, replacing any existing file, and
        /// returns false on any exception, in which case part of the file may already have been
        /// written; the finally block closes both streams and the response in every case.
        /// </summary>
        public static bool DownloadFile(string url, string LocalPath)
        {
            Stream netStream = null;
            FileStream localStream = null;
            HttpWebResponse response = null;
            try
            {


                Uri urr = new Uri(url);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urr);

                response = (HttpWebResponse)request.GetResponse();

                netStream = response.GetResponseStream();

                localStream = new FileStream(LocalPath, FileMode.Create, FileAccess.Write);

                byte[] block = new byte[4096];

                int bytesRead = netStream.Read(block, 0, block.Length);


                while (bytesRead > 0)
                {
                    localStream.Write(block, 0, bytesRead);
                    bytesRead = netStream.Read(block, 0, block.Length);
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (netStream != null)
                {
                    netStream.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (localStream != null)
                {
                    localStream.Close();
                }
            }

        }

    }


}
