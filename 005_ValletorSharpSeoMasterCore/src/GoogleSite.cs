/*
 * Queries Google's Hong Kong host with Chinese-language URLs to collect search results, related
 * keywords, backlink and indexed-page counts, time-limited index counts, the homepage snapshot
 * date and a toolbar rank. Page parsing goes through the inherited GetDataSet and GetValue, each
 * keyed by a fixed identifier. The count methods instead cut text between Chinese markers and
 * normalise it with ProcessText. Fetches through the overridden GetContent share one static cookie
 * container across all instances, and the nested Pagerank class computes the checksum its rank
 * request needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Valletor.ValmeTro.Core;
using System.Text.RegularExpressions;
using System.Data;
using System.Threading;
using Valletor.ValmeTro.HtmlDataSource;

namespace Valletor.SharpSeoMaster.Core {
    public class GoogleSite :AbstractQueryEngine, IRank, IQuerySiteDetail {
        protected override string PageID {
            get {
                return "41866927-1af8-46f0-b959-0286847a43f4";
            }
        }
        private string GoogleSnapShotID = "4252c67e-946c-49ce-80df-1a10d1851b1e";
        /// <summary>
        /// Cookie from the constructor. GetLinkCount and GetSiteCount send it on their first
        /// homepage request, and GetGoogleResultCount passes it to GetContent.
        /// </summary>
        protected string cookie;
        public static string google_cookie;
        /// <summary>
        /// Static, so every instance and thread shares it. GetContent reads cookies from it, may
        /// let a response fill it, and replaces it after a failed request.
        /// </summary>
        private static CookieContainer google_cc = new CookieContainer();

        public GoogleSite(string cookie) {
            this.cookie = cookie;
        }

        protected override string AdUrlStartWith {
            get {
                return "http://www.google.com";
            }
        }

        /// <summary>
        /// Fetches the search page for keyword and returns the first column of the first parsed
        /// table, trimmed and in row order, with empties and repeats dropped. Rows that throw are
        /// skipped, and a null or table-less DataSet gives an empty list.
        /// </summary>
        public List<string> LinkKeywords(string keyword) {
            string url_temp = GetSearchUrl(keyword);

            List<string> links = new List<string>();
            DataSet ds_keywords = GetDataSet("427340fc-a16b-455a-92af-a2728abdf2bc", url_temp, "");

            if (ds_keywords != null && ds_keywords.Tables.Count > 0) {
                foreach (DataRow row_keyword in ds_keywords.Tables[0].Rows) {
                    try {
                        string _temp = row_keyword[0].ToString().Trim();
                        if (_temp == "")
                            continue;
                        if (!links.Contains(_temp))
                            links.Add(_temp);
                    } catch { }
                }
            }
            return links;
        }
        public override string Name {
            get {
                return "Google";
            }
        }
        public override string Website {
            get {
                return @"http://www.google.com.hk";
            }
        }
        public override string Icon {
            get {
                return "icon_google.gif";
            }
        }
        public override DataTable GetSearchResult(string keyword, int from, int count) {
            DataSet dsresult = new DataSet();
            // Whole pages only: count 300 gives three requests with start = from, from+100 and
            // from+200, and any remainder beyond a multiple of 100 is not fetched.
            int page = count / 100;
            Uri uri = new Uri("http://www.google.com.hk/search?hl=zh-cn&q=" + Uri.EscapeDataString(keyword) + "&num=100&start=");

            for (int i = 0; i < page; i++) {
                GetDataSet("f5bfb311-5fc3-4183-b02e-6eba0ddd6a43", uri.AbsoluteUri + (i * 100 + from), "", dsresult);
            }

            return dsresult.Tables["result"];
        }

        /// <summary>
        /// The cookie argument serves only as the lock object, so calls passing the same string
        /// instance run one at a time, and a null cookie throws before any request. The cc and
        /// cookie arguments are replaced by the shared google_cc and its contents.
        /// </summary>
        public override string GetContent(string url, string encoding, string cookie,string agent,CookieContainer cc, byte[] postbytes,string contenttype, string referer) {
            string content = "";
            lock (cookie) {
                // A non-empty cookie string from the shared container is sent as a plain header
                // with no container. If it is empty, the container itself is passed so the
                // response can populate it.
                string lastc = GetCookieFromContainer(google_cc);
                try {
                    if (lastc != "") {
                        content = base.GetContent(url, encoding, lastc, agent, null, postbytes, contenttype, referer);
                    } else {
                        content = base.GetContent(url, encoding, lastc, agent, google_cc, postbytes, contenttype, referer);
                    }
                } catch {
                    // After any failure the shared container is replaced and the request retried
                    // once with it. An exception from the retry leaves the method, and the 100 ms
                    // pause runs only after a successful retry.
                    google_cc = new CookieContainer();
                    content = base.GetContent(url, encoding, lastc, agent, google_cc, postbytes, contenttype, referer);
                    Thread.Sleep(100);
                }
                
                return content;
            }
        }
       
        public override string GetSearchLinks(string keyword,int count) {
            StringBuilder sb = new StringBuilder();
            Uri uri = new Uri("http://www.google.com.hk/search?hl=zh-cn&q=" + Uri.EscapeDataString(keyword) + "&num=100&start=");
            
            // Same five fixed 100-result links as the English variant, here with hl=zh-cn; count
            // is not used.
            sb.AppendLine("<a target='_blank' href='" + uri.AbsoluteUri + "0'>1-100</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "100'>101-200</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "200'>201-300</a>&nbsp;")
                .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "300'>301-400</a>&nbsp;" )
                .AppendLine("<a  target='_blank'href='" + uri.AbsoluteUri + "400'>401-500</a>");

            return sb.ToString();
        }
        public override string GetQueryLinkUrl(string siteurl) {
            return @"http://www.google.com.hk/search?hl=zh-cn&q=link%3A" + siteurl + "&source=hp&biw=1440&bih=705&aq=f&aqi=g10&aql=&oq=&gs_rfai=";
        }
        /// <summary>
        /// Uses a fresh container. The first request loads the homepage with the stored cookie so
        /// the container picks up its cookies. The link: query then relies on that container with
        /// an empty cookie string. Any exception, including one from ProcessText, returns "0".
        /// </summary>
        public override string GetLinkCount(string siteurl) {
            try {
                CookieContainer container = new CookieContainer();
                HttpService.GetHtml("http://www.google.com.hk", "utf-8", cookie, "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2;)", container, null, null, null, null, false);

                string content = HttpService.GetHtml(GetQueryLinkUrl(siteurl), "utf-8", "", "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2;)", container, null, null, null, null, true);

                return ProcessText(GetBlock(content, "获得 ", " 条", false, "0"));
            } catch {
                return "0";
            }
            
        }
        /// <summary>
        /// Same two-step fetch as GetLinkCount for the site: query, reading the text between "找到约 "
        /// and " 条"; any exception returns "0".
        /// </summary>
        public override string GetSiteCount(string siteurl) {
            try {
                CookieContainer container = new CookieContainer();
                HttpService.GetHtml("http://www.google.com.hk", "utf-8", cookie, "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2;)", container, null, null, null, null, false);

                string content = HttpService.GetHtml(GetQuerySiteUrl(siteurl), "utf-8", "", "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2;)", container, null, null, null, null, true);

                return ProcessText(GetBlock(content, "找到约 ", " 条", false, "0"));
            } catch {
                return "0";
            }
            
        }
        public override string GetQuerySiteUrl(string siteurl) {
            return "http://www.google.com.hk/search?hl=zh-cn&q=site%3A" + siteurl;
        }

        /// <summary>
        /// Calls GetPR up to three times, counting only a negative value as a failure. Zero or more
        /// is returned at once as a string, and "-1" after three failures.
        /// </summary>
        public string GetRank(string site) {
            int err = 0;
            while (err < 3) {
                string host = "toolbarqueries.google.com";
                int rank = GoogleSite.Pagerank.GetPR(site, host);
                if (rank < 0) {
                    err++;
                } else {
                    return rank.ToString();
                }
            }
            return "-1";
        }
        /// <summary>
        /// 一天内网站的收录
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        public string GetQuerySiteUrl_D1(string siteurl) {
            // as_qdr=d narrows the site: query to a time window; the W1, M1 and Y1 variants differ
            // only in the letter w, m or y.
            return GetQuerySiteUrl(siteurl) + "&as_qdr=d";
        }
        /// <summary>
        /// 一周内网站的收录
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        public string GetQuerySiteUrl_W1(string siteurl) {
            return GetQuerySiteUrl(siteurl) + "&as_qdr=w";
        }
        /// <summary>
        /// 一月内网站的收录
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        public string GetQuerySiteUrl_M1(string siteurl) {
            return GetQuerySiteUrl(siteurl) + "&as_qdr=m";
        }
        /// <summary>
        /// 一年内网站的收录
        /// </summary>
        /// <param name="siteurl"></param>
        /// <returns></returns>
        public string GetQuerySiteUrl_Y1(string siteurl) {
            return GetQuerySiteUrl(siteurl) + "&as_qdr=y";
        }
        /// <summary>
        /// Reduces scraped count text to digits. When the trimmed text contains a space, the token
        /// between the first and second spaces is returned without commas: "about 1,230 results"
        /// gives "1230". With only one space, Substring gets a negative length and throws, which
        /// the callers catch. Text with no space reaches the last branch, where commas are removed
        /// and int.Parse decides: "1,230" gives "1230", and anything non-numeric or beyond int
        /// gives "0".
        /// </summary>
        private string ProcessText(string content) {
            content = content.Trim();
            int index = content.IndexOf(" ");
            if (index >= 0) {
                int endIndex = content.IndexOf(" ", index + 1);
                string txt1 = content.Substring(index + 1, endIndex - index - 1).Trim().Replace(",", "");
                return txt1;
            } else {
                index = content.IndexOf("共有 ");
                if (index >= 0) {
                    int endIndex = content.IndexOf(" ", index + 3);
                    string txt2 = content.Substring(index + 3, endIndex - index - 3).Trim().Replace(",", "");
                    return txt2;
                } else {
                    index = content.IndexOf("获得 ");
                    if (index >= 0) {
                        int endIndex = content.IndexOf(" ", index + 3);
                        string txt3 = content.Substring(index + 3, endIndex - index - 3).Trim().Replace(",", "");
                        return txt3;
                    } else {
                        index = content.IndexOf("约有 ");
                        if (index >= 0) {
                            int endIndex = content.IndexOf(" ", index + 3);
                            string txt4 = content.Substring(index + 3, endIndex - index - 3).Trim().Replace(",", "");
                            return txt4;
                        } else {
                            content = content.Replace(",", "");
                            try {
                                int count = int.Parse(content);
                                return count.ToString();
                            } catch {
                                return "0";
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fetches url as gb2312 with the stored cookie, takes the text between "获得约 &lt;b&gt;" and
        /// "&lt;/b&gt;" and normalises it. Unlike GetSiteCount, a failure yields an empty string
        /// rather than "0".
        /// </summary>
        private string GetGoogleResultCount(string url) {
            try {
                string content = GetContent(url, "gb2312", cookie);
                return ProcessText(GetBlock(content, "获得约 <b>", "</b>", false, "0"));
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Each windowed count builds its URL with the matching GetQuerySiteUrl_ variant and
        /// scrapes it through GetGoogleResultCount.
        /// </summary>
        public string GetSiteCount_D1(string siteurl) {
            return GetGoogleResultCount(GetQuerySiteUrl_D1(siteurl));
        }

        public string GetSiteCount_W1(string siteurl) {
            return GetGoogleResultCount(GetQuerySiteUrl_W1(siteurl));
        }

        public string GetSiteCount_M1(string siteurl) {
            return GetGoogleResultCount(GetQuerySiteUrl_M1(siteurl));
        }

        public string GetSiteCount_Y1(string siteurl) {
            return GetGoogleResultCount(GetQuerySiteUrl_Y1(siteurl));
        }
        /// <summary>
        /// 获取谷歌快照的时间
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public string GetHomepageSnapDate(string domain) {
            // Searches the site: results for the row whose url equals the domain plus a slash,
            // ignoring case: "Example.com" matches "example.com/". Only the first match is used;
            // its snapurl page is read for the "date" value. No table or no match gives an empty
            // string.
            string url = GetQuerySiteUrl(domain);

            DataSet ds = GetDataSet("249e9287-7901-46e6-91d2-ccacf87668f9", url, "");
            if (ds != null && ds.Tables.Count > 0) {
                string compare = domain.ToLower() + "/";
                foreach (DataRow row in ds.Tables[0].Rows) {
                    if (row["url"].ToString().ToLower() == compare) {
                        string snapUrl = row["snapurl"].ToString();

                        string value = GetValue("0ec16b62-28c9-4377-b8a5-7052b0c562b0", snapUrl, "", "googlesnap", "date",false);
                        return value;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Computes the ch checksum for the toolbar rank request and performs that request.
        /// Unsigned 32-bit values are held in long, with pln and zeroFill standing in for unsigned
        /// wrap-around and unsigned right shift.
        /// </summary>
        public class Pagerank {
            private static long getCH(string url) {
                // The character codes of "info:" plus host and path are hashed by GCH, and that
                // hash is hashed again by newGCH.
                long hash = GCH(strord("info:" + url));
                return newGCH(hash);
            }

            /// <summary>
            /// Right shift that treats value as unsigned 32-bit. When bit 31 is set, one step
            /// shifts it out and forces bit 30 on, so the int cast stays positive and the remaining
            /// bits-1 shift brings in zeros. Example: 2147483648 with bits 13 becomes 1073741824
            /// after the first step and 262144 at the end, the same as an unsigned shift by 13.
            /// </summary>
            private static long zeroFill(long value, long bits) {
                long highBit = 2147483648;

                if ((highBit & value) != 0) {
                    value = value >> 1;
                    value = value & ~highBit;
                    value = value | 1073741824;
                    value = (int)value >> (int)bits - 1;
                }
                else {
                    value = (int)value >> (int)bits;
                }
                return value;
            }
            /// <summary>
            /// Adds 2^32 once to a negative value so a wrapped 32-bit result reads as unsigned: -1
            /// becomes 4294967295, and values of zero or more pass through.
            /// </summary>
            private static long pln(long value) {
                long result = value;
                long modulus = 4294967296;

                if (result < 0) {
                    result = result + modulus;
                }
                return result;
            }
            private const uint myConst = 0xE6359A60;
            /// <summary>
            /// Three rounds of subtract, subtract and xor over the three words, with right shifts
            /// of 13, 13, 12, 5, 3 and 15 and left shifts of 8, 16 and 10. Each line reads values
            /// already changed above it, so reordering or altering any step changes the ch value
            /// GetPR sends.
            /// </summary>
            private static long[] mix(long first, long second, long third) {
                long[] result = new long[3];
                first = pln(first);
                second = pln(second);
                third = pln(third);
                first = first - second;
                first = pln(first);
                first = first - third;
                first = pln(first);
                first = first ^ zeroFill(third, 13);
                first = pln(first);
                second = second - third;
                second = pln(second);
                second = second - first;
                second = pln(second);
                second = (int)second ^ (int)first << 8;
                second = pln(second);
                third = third - first;
                third = pln(third);
                third = third - second;
                third = pln(third);
                third = third ^ zeroFill(second, 13);
                third = pln(third);
                first = first - second;
                first = pln(first);
                first = first - third;
                first = pln(first);
                first = first ^ zeroFill(third, 12);
                first = pln(first);
                second = second - third;
                second = pln(second);
                second = second - first;
                second = pln(second);
                second = (int)second ^ (int)first << 16;
                third = third - first;
                third = pln(third);
                third = third - second;
                third = pln(third);
                third = (int)third ^ zeroFill(second, 5);
                third = pln(third);
                first = first - second;
                first = pln(first);
                first = first - third;
                first = pln(first);
                first = (int)first ^ zeroFill(third, 3);
                first = pln(first);
                second = second - third;
                second = pln(second);
                second = second - first;
                second = pln(second);
                second = (int)second ^ (int)first << 10;
                third = third - first;
                third = pln(third);
                third = third - second;
                third = pln(third);
                third = (int)third ^ zeroFill(second, 15);
                third = pln(third);
                result[0] = first;
                result[1] = second;
                result[2] = third;
                return result;
            }
            /// <summary>
            /// Hashes an array of byte-sized values starting from three fixed words. Each full
            /// block of 12 elements is packed four per word, lowest element in the lowest byte,
            /// then mixed. The total length is added to the third word, the 0 to 11 leftovers are
            /// folded in, a final mix runs, and the third word is returned.
            /// </summary>
            private static long GCH(long[] data) {
                long initA = 2654435769;
                long hashA = initA;
                long initB = 2654435769;
                long hashB = initB;
                long initC = 3862272608;
                long hashC = initC;
                long length = data.Length;
                long offset = 0;
                long remaining = data.Length;
                long[] mixed = new long[3];



                while (remaining >= 12) {
                    hashA = hashA +(int)data[offset] + pln((int)data[offset + 1] << 8) + pln((int)data[offset + 2] << 16) + pln((int)data[offset + 3] << 24);
                    hashB = hashB +(int)data[offset + 4] + pln((int)data[offset + 5] << 8) + pln((int)data[offset + 6] << 16) + pln((int)data[offset + 7] << 24);
                    hashC = hashC +(int)data[offset + 8] + pln((int)data[offset + 9] << 8) + pln((int)data[offset + 10] << 16) + pln((int)data[offset + 11] << 24);

                    mixed = mix(hashA, hashB, hashC);

                    hashA = mixed[0];
                    hashB = mixed[1];
                    hashC = mixed[2];
                    offset = offset + 12;
                    remaining = remaining - 12;
                }
                hashC = hashC + length;
                 
                // The cascade adds every leftover index below remaining. For "info:a.com", 10
                // elements, no full block is consumed: elements 8 and 9 go to hashC at shifts 8
                // and 16, 4 to 7 go to hashB, and 0 to 3 go to hashA.
                if (remaining >= 11) {
                    hashC = hashC + pln((int)data[offset + 10] << 24);
                }

                if (remaining >= 10) {
                    hashC = hashC + pln((int)data[offset + 9] << 16);
                }
                if (remaining >= 9) {
                    hashC = hashC + pln((int)data[offset + 8] << 8);
                }
                if (remaining >= 8) {
                    hashB = hashB + pln((int)data[offset + 7] << 24);
                }
                if (remaining >= 7) {
                    hashB = hashB + pln((int)data[offset + 6] << 16);
                }
                if (remaining >= 6) {
                    hashB = hashB + pln((int)data[offset + 5] << 8);
                }
                if (remaining >= 5) {
                    hashB = hashB + pln((int)data[offset + 4]);
                }
                if (remaining >= 4) {
                    hashA = hashA + pln((int)data[offset + 3] << 24);
                }
                if (remaining >= 3) {
                    hashA = hashA + pln((int)data[offset + 2] << 16);
                }
                if (remaining >= 2) {
                    hashA = hashA + pln((int)data[offset + 1] << 8);
                }
                if (remaining >= 1) {
                    hashA = hashA + pln((int)data[offset + 0]);
                }
                mixed = mix(hashA, hashB, hashC);
                
                return mixed[2];
            }
            /// <summary>
            /// Expands the first hash into 20 blocks and hashes their bytes. The seed is (hash/7
            /// shifted left 2) OR ((hash mod 13) AND 7), since &amp; binds tighter than |: hash 100
            /// gives 56 | 1 = 57. Each later block is 9 less, so 57, 48, 39 and on, negative from
            /// the eighth block.
            /// </summary>
            private static long newGCH(long hash) {
                long value;
                long[] blocks = new long[20];
                long index ;
                List<long> bytes = new List<long>();
                long byteIndex = 0;
                long source = hash;
                value = (pln((int)(source / 7) << 2)) | source - (long)Math.Floor( (decimal) (source / 13)) * 13 & 7;

                blocks[0] = value;
                index = 1;

                while (index < 20) {
                    blocks[index] = blocks[index - 1] - 9;
                    index++;
                }
                index = 0;
                // Each block yields four bytes, lowest first, through & 255 and an unsigned shift
                // by 8, giving 80 values for GCH.
                while (index < blocks.Length) {
                    byteIndex = index * 4;
                    while (byteIndex <= index * 4 + 3) {
                        bytes.Add(blocks[index] & 255);
                        blocks[index] = zeroFill(blocks[index],8);
                        byteIndex++;
                    }
                    index++;
                }
                value = GCH(bytes.ToArray());
               
                return value;
            }
            /// <summary>
            /// One element per UTF-16 char, holding its numeric code.
            /// </summary>
            private static long[] strord(string text) {
                long[] codes = new long[text.Length];
                int index = 0;
                while (index < text.Length) {
                    codes[index] = text[index];
                    index++;
                }
                return codes;
            }
            public static int GetPR(string url, string googleHost) {
                if (!url.StartsWith("http")) {
                    url = "http://" + url;
                }
                Uri uri = new Uri(url);
                url = uri.Scheme + "://" + uri.Host + uri.AbsolutePath;
                string requestUrl = "http://" + googleHost + "/tbr?client=navclient-auto&ch=6"
                    + getCH(uri.Host + uri.AbsolutePath)
                    + "&ie=UTF-8&oe=UTF-8&features=Rank&q=info:"
                    + uri.Host + uri.AbsolutePath;
                try {
                    // An empty response, or one without a Rank_1:d:n match (the empty group makes
                    // int.Parse throw), returns 0; "Rank_1:1:5" returns 5.
                    string s = CachedHtmlGetter.GetHtml(requestUrl, "utf-8","");
                    if (s.Length == 0) return 0;
                    return int.Parse(Regex.Match(s, "Rank_1:[0-9]:([0-9]+)").Groups[1].Value);
                } catch {
                    return 0;
                }
            }
        }


        /// <summary>
        /// 搜索引擎名称
        /// </summary>
        public override string SearchEngineName {
            get {
                return "谷歌";
            }
        }
        /// <summary>
        /// 排名名称
        /// </summary>
        public string RankName {
            get { return "谷歌排名"; }
        }
        /// <summary>
        /// 当前搜索URL
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public override string GetSearchUrl(string keyword) {
            Uri uri = new Uri("http://www.google.com.hk/search?num=100&hl=zh-cn&q=" + Uri.EscapeDataString(keyword));
            return uri.AbsoluteUri;
        }
        /// <summary>
        /// 谷歌排名为倒序
        /// </summary>
        public bool Desc {
            get { return true; }
        }
    }
}
