/*
 * Reads a word list from a fixed file and, on a background thread, fetches up to ten Google result
 * pages of 100 results each for every word. Each page goes to GetUrls, which pulls out anchor
 * hrefs, resolves them against the page address and drops Google and cache links. The URLs for
 * each word are written to their own text file, in folders that group words by their position in
 * the list. Do only starts the thread, DoSearch does the fetching and writing, and a word that
 * fails leaves an empty error-marker file.
 */
using System;
using Valletor.SharpShooter.Core.NavigatorBar;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Valletor.ValmeTro.Core;
using System.Windows.Forms;
using System.Threading;
namespace Valletor.SharpSeoMaster.Core
{
    public class CollectGoogleCNSiteFunction : FunctionItem
    {
        public CollectGoogleCNSiteFunction()
        {
        }

        public override string Name
        {
            get { return "收集域名信息(Google)"; }
        }

        public override string Category
        {
            get { return "工具"; }
        }


        /// <summary>
        /// Matches anchor tags whose href is single-quoted, double-quoted or bare, ignoring case;
        /// each href is resolved against root so relative links become absolute. Hrefs that cannot
        /// form a Uri are skipped. The result holds one URL per line, or an empty string when
        /// nothing matches.
        /// </summary>
        public string GetUrls(string content, Uri root)
        {
            StringBuilder sb = new StringBuilder();
            Regex reg = new Regex(@"<a[^>]+href=\s*(?:'(?<href>[^']+)'|""(?<href>[^""]+)""|(?<href>[^>\s]+))\s*[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            MatchCollection mc = reg.Matches(content);
            foreach (Match m in mc)
            {
                string href = m.Groups["href"].Value;
                try
                {
                    Uri uri = new Uri(root, href);
                    // The substring test drops any URL that contains google.com anywhere,
                    // including inside a query string, as well as cached-page links.
                    if (!uri.AbsoluteUri.ToLower().Contains("google.com") && !uri.AbsoluteUri.ToLower().Contains("search?q=cache"))
                    {
                        sb.AppendLine(uri.AbsoluteUri);
                    }
                }
                catch
                {
                    continue;
                }
            }
            return sb.ToString();
        }


        public override void Do()
        {
            // Do returns at once; the thread is not kept, so nothing waits for it or reports when
            // it ends.
            Thread t = new Thread(new ThreadStart(this.DoSearch));
            t.Start();
        }

        public void DoSearch()
        {
            string[] words;
            try
            {
                // If the list is missing or unreadable, the run ends silently before any request
                // is made.
                words = System.IO.File.ReadAllLines(@"c:\ciku_google.txt", Encoding.UTF8);
            }
            catch
            {
                return;
            }
            BaiduSite site = new BaiduSite();
            for (int x = 0; x < words.Length; ++x)
            {
                try
                {
                    // Integer division groups the output into folders of 5000 words: index 4999
                    // goes to folder 0 and index 5000 to folder 1.
                    int dir = x / 5000;
                    string word = words[x];
                    string gb = HttpUtility.UrlEncode(word, Encoding.GetEncoding("gb2312")).ToUpper();
                    // The word is appended without encoding, num=100 asks for 100 results per
                    // page, and start is left empty so each page can supply its own offset.
                    Uri uri = new Uri("http://www.google.com/search?q=" + word + "&num=100&start=");
                    string googleUri = uri.AbsoluteUri;
                    StringBuilder urlList = new StringBuilder();
                    for (int i = 0; i < 10; ++i)
                    {
                        try
                        {
                            // The offset takes the values 0, 100, … 900, which gives at most 1000
                            // results per word; a failed page is skipped and the remaining pages
                            // are still collected.
                            string baiduTempUrl = googleUri + (i * 100).ToString();
                            string content = site.GetContent(baiduTempUrl, "UTF-8", "");
                            urlList.AppendLine(GetUrls(content, new Uri(baiduTempUrl)));
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    string path = @"c:\domainlist_google\" + dir;
                    if (!System.IO.Directory.Exists(path))
                        System.IO.Directory.CreateDirectory(path);
                    // The word itself is used as the file name inside its group folder.
                    string filename = path + @"\" + word + ".txt";
                    System.IO.File.WriteAllText(filename, urlList.ToString());
                }
                catch
                {
                    // Any failure for a word, such as creating the folder or writing the file,
                    // leaves an empty word_error.txt in the root output folder; if that write also
                    // fails, the loop moves on to the next word.
                    try
                    {
                        System.IO.File.WriteAllText(@"c:\domainlist_google\" + words[x] + @"_error.txt", "");
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
