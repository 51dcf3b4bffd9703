using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit.SeoDiagnosis
{
    /// <summary>
    /// The word-frequency scan of a page: its phrases between punctuation (2 to 10 characters),
    /// most frequent first, at most 50; none when the page can't be had.
    /// </summary>
    public static class WordSpider
    {
        public static List<KeywordInfo> GetKeywords(string url)
        {
            string page;
            try
            {
                page = HttpService.GetHtml(url);
            }
            catch (System.Net.WebException)
            {
                return new List<KeywordInfo>();
            }
            string html = Regex.Replace(page, "<(script|style)[^>]*>.*?</\\1>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Dictionary<string, KeywordInfo> words = new Dictionary<string, KeywordInfo>();
            foreach (string phrase in Regex.Split(HttpUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " ")), "[\\s\\p{P}\\p{S}]+"))
            {
                if (phrase.Length >= 2 && phrase.Length <= 10)
                {
                    if (!words.ContainsKey(phrase))
                    {
                        words[phrase] = new KeywordInfo();
                        words[phrase].Word = phrase;
                    }
                    words[phrase].Count++;
                }
            }
            List<KeywordInfo> list = new List<KeywordInfo>(words.Values);
            list.Sort((x, y) => y.Count.CompareTo(x.Count));
            return list.GetRange(0, System.Math.Min(50, list.Count));
        }
    }
}
