/*
 * Keeps a list of keywords with link addresses read from data/recommend.txt, refreshes that file
 * from a server zip when the remote MD5 differs from the local one, and turns keywords in HTML
 * into links. Init sets paths, may call UpdateFile, then calls LoadKeywords; ProcessHtml and the
 * hash methods run Init first if it has not run. ProcessHtml collects non-overlapping matches from
 * AddLink in one sorted map, then rebuilds the HTML around them.
 */
#region Using directives

using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using IKAnalyzerNet;
using Lucene.Net.Analysis;
using Wintellect.PowerCollections;
#endregion

namespace Valletor.ValmeTro.SmartCollector
{
    public class RecommendManager
    {
        public List<RecommendKeyword> keywordList;
        private string recommendfile = "";
        private string recommendremoteurl;
        private string recommendhashurl;

        private static RecommendManager instance = new RecommendManager();

        List<string> UrlFormatList = new List<string>();

        public static RecommendManager Instance
        {
            get { return instance; }
        }

        private RecommendManager()
        {
        }
        /// <summary>
        /// 推荐关键词文件（每行“关键词|地址|地址…”）；服务器上的压缩包与其哈希地址取自设置
        /// </summary>
        public void Init()
        {
            // Set before the hash checks below, so the "recommendfile == """ guard in those
            // methods does not re-enter Init.
            recommendfile = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data/recommend.txt");
            recommendremoteurl = PropertyService.Get("SmartCollector.RecommendUrl", "");
            recommendhashurl = PropertyService.Get("SmartCollector.RecommendHashUrl", "");
            // Downloads only when a hash URL is set, the server's hash is non-empty, and it
            // differs from the local one; a missing local file hashes to "", so any remote hash
            // then triggers the download.
            if (recommendhashurl != "" && GetRemoteHashCode() != "" && GetRemoteHashCode() != GetLocalHashCode())
                UpdateFile();
            LoadKeywords();
        }
        public static KeywordDict KeywordDictInstance { get {
            return KeywordDict.Instance;
        } }

        public string GetUrl(string keyword)
        {
            RecommendKeyword rk = keywordList == null ? null : keywordList.Find(k => k.Keyword == keyword);
            if (rk == null || rk.Url.Count == 0)
                return "";
            // Exact, case-sensitive lookup; one of the entry's addresses is picked at random on
            // each call.
            return rk.Url[random.Next(rk.Url.Count)];
        }

        private readonly System.Random random = new System.Random();


        public string GetLocalHashCode()
        {
            if (recommendfile == "")
                Init();
            return GetFileHash(recommendfile);
        }

        /// <summary>
        /// 文件的 MD5（十六进制）；文件不存在时为空
        /// </summary>
        public string GetFileHash(string file)
        {
            if (!System.IO.File.Exists(file))
                return "";
            using (var md5 = System.Security.Cryptography.MD5.Create())
            using (var stream = System.IO.File.OpenRead(file))
            {
                // Dashes are removed and the text lowercased, giving 32 hex characters, the same
                // form GetRemoteHashCode produces from the server text.
                return System.BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower();
            }
        }

        public string GetRemoteHashCode()
        {
            if (recommendfile == "")
                Init();
            return string.IsNullOrEmpty(recommendhashurl) ? "" : (HttpService.GetHtml(recommendhashurl) ?? "").Trim().ToLower();
        }

        private static string GetZipfileText(string zipfile, string entryname)
        {
            using (var zip = System.IO.Compression.ZipFile.OpenRead(zipfile))
            {
                var entry = zip.GetEntry(entryname);
                if (entry == null)
                    return "";
                using (var reader = new System.IO.StreamReader(entry.Open(), System.Text.Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// 从服务器取压缩包，替换本地推荐关键词文件
        /// </summary>
        private void UpdateFile()
        {
            string zipfile = System.IO.Path.GetTempFileName();
            try
            {
                new System.Net.WebClient().DownloadFile(recommendremoteurl, zipfile);
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(recommendfile));
                // The zip entry is read completely before WriteAllText opens the target, so a
                // failed download or unreadable zip leaves the old file untouched.
                System.IO.File.WriteAllText(recommendfile, GetZipfileText(zipfile, "recommend.txt"), System.Text.Encoding.UTF8);
            }
            catch (System.Exception ex)
            {
                // Failures are only logged; Init then loads whatever file already exists.
                LoggingService.Warn("推荐关键词文件更新失败", ex);
            }
            finally
            {
                System.IO.File.Delete(zipfile);
            }
        }

        /// <summary>
        /// 关键词在正文文字（标签之外）中第一次出现、且不与已加链接重叠的位置
        /// </summary>
        private Token AddLink(string html, string keyword,
            OrderedDictionary<int, Token> addedTokens)
        {
            if (string.IsNullOrEmpty(keyword))
                return null;
            int start = 0;
            // Case-insensitive search; a rejected hit resumes at its end, so candidates are tried
            // left to right.
            while ((start = html.IndexOf(keyword, start, System.StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                int end = start + keyword.Length;
                // A hit is inside a tag when the nearest '<' at or before start is later than the
                // nearest '>'. In <img alt="cat">cat, the hit at 10 has '<' at 0 and no '>', so it
                // is skipped; the hit at 15 follows '>' at 14 and is taken.
                bool inTag = html.LastIndexOf('<', start) > html.LastIndexOf('>', start);
                // Likewise, a hit after an opening <a with no later </a> is already link text.
                bool inLink = html.LastIndexOf("<a", start, System.StringComparison.OrdinalIgnoreCase) > html.LastIndexOf("</a>", start, System.StringComparison.OrdinalIgnoreCase);
                bool overlap = false;
                foreach (Token t in addedTokens.Values)
                {
                    // Half-open ranges overlap when each starts before the other ends.
                    if (start < t.EndOffset() && t.StartOffset() < end)
                        overlap = true;
                }
                if (!inTag && !inLink && !overlap)
                {
                    Token token = new Token(html.Substring(start, keyword.Length), start, end);
                    // Keyed by start offset; the ordered dictionary keeps tokens sorted for
                    // ProcessHtml's rebuild.
                    addedTokens.Add(start, token);
                    return token;
                }
                start = end;
            }
            return null;
        }

        /// <summary>
        /// 给正文中的推荐关键词（及默认关键词）加上链接，每个关键词只加一次
        /// </summary>
        public string ProcessHtml(string html, List<string> defaultKeywords)
        {
            if (keywordList == null)
                Init();
            OrderedDictionary<int, Token> addedTokens = new OrderedDictionary<int, Token>();
            Dictionary<int, string> urls = new Dictionary<int, string>();
            List<string> keywords = new List<string>();
            // File keywords go before defaults, so earlier entries claim text first and later
            // overlapping ones move to a later free occurrence.
            foreach (RecommendKeyword rk in keywordList)
                keywords.Add(rk.Keyword);
            if (defaultKeywords != null)
                keywords.AddRange(defaultKeywords);
            foreach (string keyword in keywords)
            {
                // GetUrl searches only keywordList, so a default keyword is linked only if the
                // file also lists it with an address.
                string url = GetUrl(keyword);
                if (url == "")
                    continue;
                // Each list entry links at most one occurrence; a keyword listed twice can link
                // two, since its first hit then overlaps.
                Token token = AddLink(html, keyword, addedTokens);
                if (token != null)
                    urls[token.StartOffset()] = url;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int last = 0;
            // Tokens come in ascending offset order without overlap, so each copied slice between
            // links has a non-negative length.
            foreach (Token token in addedTokens.Values)
            {
                sb.Append(html, last, token.StartOffset() - last);
                sb.Append("<a href=\"" + urls[token.StartOffset()] + "\">" + token.TermText() + "</a>");
                last = token.EndOffset();
            }
            sb.Append(html.Substring(last));
            return sb.ToString();
        }
        private void LoadKeywords()
        {
            // Replaces any earlier list; with no file the list stays empty and ProcessHtml links
            // nothing.
            keywordList = new List<RecommendKeyword>();
            if (!System.IO.File.Exists(recommendfile))
                return;
            foreach (string line in System.IO.File.ReadAllLines(recommendfile, System.Text.Encoding.UTF8))
            {
                string[] parts = line.Split('|');
                // Blank lines and empty keywords are skipped; "cat|u1||u2" yields keyword cat with
                // addresses u1 and u2.
                if (parts[0].Trim() == "")
                    continue;
                RecommendKeyword rk = new RecommendKeyword { Keyword = parts[0].Trim(), Index = keywordList.Count, Url = new List<string>() };
                for (int i = 1; i < parts.Length; i++)
                {
                    if (parts[i].Trim() != "")
                        rk.Url.Add(parts[i].Trim());
                }
                // Kept even with no addresses; GetUrl then returns "" and ProcessHtml skips it.
                keywordList.Add(rk);
            }
        }
    }
}
