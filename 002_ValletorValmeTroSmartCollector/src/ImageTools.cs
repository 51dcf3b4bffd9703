/*
 * Helpers for pages and images: pulling image URLs out of HTML, downloading one URL to a local
 * file, and posting an image with form fields. The latter two send requests through NET.HttpHelper
 * with an HttpItem. After an upload, UploadImage rewrites the returned HTML so that a comment call
 * also carries a thumbnail URL. That URL is built from the post URL, the file name and an id taken
 * from the response.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using Valletor.ValmeTro.SmartCollector;
using System.Threading;
using System.Text;

namespace Valletor.ValmeTro.SmartCollector {
    #region 图片处理 帮助方法
    /// <summary>
    /// 图片处理 帮助方法。
    /// </summary>
    public class ImageTools {
        #region 提取网页中的图片集合
        /// <summary>
        /// 提取网页中的图片集合。
        /// </summary>
        /// <param name="html">网页HTML文本字符串。</param>
        /// <returns>网页中的图片集合。</returns>
        public static List<string> ExtractPictures(string html) {
            // An empty string returns null rather than an empty list. A non-empty page with no
            // image links returns an empty list.
            if (html.Length > 0) {
                List<string> pictures = new List<string>();
                // Captures each src attribute value, with or without double quotes, up to
                // whitespace, '>' or a quote. For example, src="img/a.png" gives img/a.png.
                MatchCollection matches = Regex.Matches(html, "src\\s*?=\\s*?\\\"?(?<url>[^\\s\\>\\\"]+)\\s*?\\\"?", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                foreach (Match match in matches) {
                    string url = match.Result("${url}");
                    // The extension may appear anywhere in the URL, not only at the end. For
                    // example, "a.jpg?w=1" is kept.
                    if (Regex.IsMatch(url, "\\.(jpeg|jpg|gif|png|bmp)", RegexOptions.IgnoreCase | RegexOptions.Compiled)) {
                        pictures.Add(url);
                    }
                }
                return pictures;
            } else {
                return null;
            }
        }
        #endregion

        #region 下载指定文件。
        /// <summary>
        /// 下载指定文件。
        /// </summary>
        /// <param name="url">绝对URL地址。</param>
        /// <param name="LocalPath">本地要存放的文件的全路径。</param>
        /// <returns></returns>
        public static bool DownloadFile(string url, string LocalPath, string referer) {
            // Any exception during the request or the file write is swallowed and reported as
            // false.
            try {
                // create web request  
                NET.HttpHelper req = new NET.HttpHelper();
                NET.HttpItem item = new NET.HttpItem();
                item.URL = url;
                item.Referer = referer;
                item.ResultType = NET.ResultType.Byte;
                NET.HttpResult result = req.GetHtml(item);
                // Only an OK result writes the file. Any other result type, including a redirect,
                // returns false.
                if (result.ResultType == NET.ResultType.OK) {
                    //构建一个文件流来存储下载的内容  
                    System.IO.FileStream fs = new System.IO.FileStream(LocalPath, System.IO.FileMode.Create);
                    fs.Write(result.ResultByte, 0, result.ResultByte.Length);
                    fs.Close();
                    return true;
                } else {
                    return false;
                }
            } catch {
                return false;
            }
        }
        #endregion

        #region 上传图片
        /// <summary>
        /// 上传图片（支持指定多个附加字段）。
        /// </summary>
        /// <param name="imageposturl">上传图片的POST动作URL。</param>
        /// <param name="imagefile">要上传的本地图片文件绝对路径。</param>
        /// <param name="imagefieldname">表示图片的字段名称。</param>
        /// <param name="fields">标准表单附加字段键值对集合，如="title=Web标签与资源编未来发展方向"。</param>
        /// <param name="encoding">编码。</param>
        /// <param name="cookie">Cookie值。</param>
        /// <param name="referer">引用页面地址。</param>
        /// <param name="useragent">浏览器类型。</param>
        /// <returns>上传成功后的确切字符串。</returns>
        public static string UploadImage(string imageposturl, string imagefile, string imagefieldname,
            string encoding, string cookie, string referer, string useragent, Dictionary<string, string> fields) {
            //encoding:gb2312,gb18030,gbk,utf-8
            if (File.Exists(imagefile)) {
                NET.HttpHelper req = new NET.HttpHelper();
                if (fields != null) {
                    // Iterates a copy of the keys because assigning fields[key] while enumerating
                    // Keys directly would throw. The caller's dictionary is changed in place.
                    foreach(string key in new List<string>(fields.Keys)){
                        string value = fields[key];
                        switch (key) {
                            case "title":
                                // Only the "title" field is Base64-encoded. Every other field is
                                // URL-encoded with the given encoding.
                                fields[key] = NET.Core.Base64Encode(encoding,value);
                                break;
                            default:
                                fields[key] = NET.Core.UrlEncode(encoding,value);
                                break;
                        }
                    }
                }
                NET.HttpItem item = new NET.HttpItem {
                    Postdata = fields,
                    URL = imageposturl,
                    ContentType = "charset=utf-8;charset=" + encoding,
                    Method = "POST",
                    Cookie = cookie,
                    Referer = referer,
                    Useragent = useragent
                };
                // The values were already encoded above, so the default encoding is only used to
                // turn them into bytes.
                item.PostEncoding = Encoding.Default;//先编码，后发送
                // GlobalSettings.TimeOut is in seconds and the request timeout is in milliseconds.
                // For example, 30 becomes 30000.
                item.Timeout = GlobalSettings.TimeOut * 1000;
                item.ResultType = NET.ResultType.String;
                item.File = imagefile;
                item.FileField = imagefieldname;
                NET.HttpResult result = req.GetHtmlWithFile(item);
                string html = result.Html;
                // Both OK and Redirect count as success, but only when the body is non-empty.
                // Otherwise the HTML is returned unchanged.
                if ((result.ResultType == NET.ResultType.OK || result.ResultType == NET.ResultType.Redirect) && html.Length > 0) {
                    // Drops any query string so the thumbnail URL is built on the bare post URL.
                    // For example, "/up?a=1" becomes "/up".
                    int paramIndex = imageposturl.IndexOf("?");
                    if (paramIndex > -1) {
                        imageposturl = imageposturl.Substring(0, paramIndex);
                    }
                    // Takes the text after the last path separator. With no separator, LastIndexOf
                    // gives -1, so the whole path is used.
                    string filename = imagefile.Substring(imagefile.LastIndexOf(GlobalSettings.PathSeperater) + 1);
                    html = html.Replace("(' + dy + '/", "(" + GlobalSettings.UploadRoot).Replace("') + '", "\"");
                    // A match at position 0 is ignored because the test is index > 0. For example,
                    // given comment({id:"ab", "x") the id "ab" is read up to its closing quote.
                    int index = html.LastIndexOf("comment({id:\"");
                    if (index > 0) {
                        int dateStartIndex = index + "comment({id:\"".Length;
                        int dateEndIndex = html.IndexOf("\"", dateStartIndex);
                        // The id must be at least two characters long, and the next "\")" must
                        // come after at least one more character.
                        if (dateEndIndex > dateStartIndex + 1) {
                            int endIndex = html.IndexOf("\")", dateEndIndex);
                            if (endIndex > dateEndIndex + 1) {
                                // Waits two seconds, but only when the rewrite below is going to
                                // happen.
                                Thread.Sleep(2000);
                                string dateString = html.Substring(dateStartIndex, dateEndIndex - dateStartIndex);
                                // Keeps everything up to the id's closing quote and replaces the
                                // rest up to "\")". The example becomes comment({id:"ab",
                                // "/up?method=thumb&extension&name=f.png&dateString=ab").
                                html = html.Substring(0, dateEndIndex) + "\", \"" + imageposturl + "?method=thumb&extension&name=" + filename + "&dateString=" + dateString + html.Substring(endIndex);
                            }
                        }
                    }
                }
                return html;
            } else {
                // A missing local file returns an empty string without making any request.
                return "";
            }
        }
        #endregion
    }
    #endregion
}
