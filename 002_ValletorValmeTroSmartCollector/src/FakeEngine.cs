/*
 * Rewrites the text parts of HTML by replacing words with others read from a "word=replacement"
 * file, leaving tags untouched. The shared instance is created by the static constructor. The
 * dictionary loads lazily on the first GetDict or Fake call, and Reset makes the next call reload
 * it. Fake splits input into tag and text pieces with RearrangeFragement, substitutes only in the
 * text pieces, then may wrap the result in a template. KeywordRank orders keyword entries by Rank
 * alone.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using Valletor.ValmeTro.Core;
namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// Fake是相同模板的随机生成。
    /// </summary>
    public class FakeEngine
    {
        private static FakeEngine instance;
        private bool _isInitialed;
        /// <summary>
        /// Null until Initial runs; GetDict and Fake call Initial first, so the dictionary is never
        /// read while unset.
        /// </summary>
        private Dictionary<string, string> _dict;
        public static FakeEngine Instance
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// 同义词表文件，每行“词=替换词”
        /// </summary>
        public static string DictFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/fake.dict");

        public List<string> GetDict()
        {
            if (!_isInitialed)
                Initial();
            List<string> ret = new List<string>();
            foreach (var pair in _dict)
                ret.Add(pair.Key + "=" + pair.Value);
            return ret;
        }
        public FakeEngine()
        {
            _isInitialed = false;
        }
        /// <summary>
        /// Only the flag is cleared; the old dictionary stays in use until the next GetDict or Fake
        /// rebuilds it from the file.
        /// </summary>
        public void Reset()
        {
            this._isInitialed = false;
        }
        public void Initial()
        {
            _dict = new Dictionary<string, string>();
            // A missing file leaves the dictionary empty, so Fake then returns the text unchanged.
            if (System.IO.File.Exists(DictFile))
            {
                foreach (string line in System.IO.File.ReadAllLines(DictFile, System.Text.Encoding.UTF8))
                {
                    // Splits at the first '=', so "a=b=c" maps "a" to "b=c"; i > 0 skips lines
                    // with no '=' or a leading '='. With duplicate keys the later line wins.
                    int i = line.IndexOf('=');
                    if (i > 0)
                        _dict[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            _isInitialed = true;
        }
        /// <summary>
        /// 对文本进行分解，记录格式字符串&lt;&gt;记录，处理文本内容Scorpion记录。
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public List<string> RearrangeFragement(string html)
        {
            List<string> ret = new List<string>();
            if (string.IsNullOrEmpty(html))
                return ret;
            // Each match is either a whole tag or a run of text, e.g. "<p>hi</p>" gives "<p>",
            // "hi", "</p>". A '<' with no closing '>' matches neither, so "a<b" yields "a" and "b"
            // and the '<' is lost.
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html, "<[^>]*>|[^<]+"))
            {
                ret.Add(m.Value);
            }
            return ret;
        }
        /// <summary>
        /// 把正文文字中的词换成同义词；模板含 {0} 时把结果填入模板。
        /// </summary>
        public string Fake(string sourceContent, string templateString)
        {
            if (!_isInitialed)
                Initial();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (string fragment in RearrangeFragement(sourceContent))
            {
                string text = fragment;
                if (!text.StartsWith("<"))
                {
                    // Pairs are applied one after another in the dictionary's enumeration order,
                    // so the output of one replacement can be replaced again: with "a=b" then
                    // "b=c", "a" ends up as "c".
                    foreach (var pair in _dict)
                        text = text.Replace(pair.Key, pair.Value);
                }
                sb.Append(text);
            }
            // Every "{0}" in the template is replaced, e.g. "<div>{0}</div>" wraps the result. A
            // null, empty, or placeholder-free template is ignored.
            return !string.IsNullOrEmpty(templateString) && templateString.Contains("{0}") ? templateString.Replace("{0}", sb.ToString()) : sb.ToString();
        }
        static FakeEngine()
        {
            instance = new FakeEngine();
        }
    }
    public class KeywordRank : IComparable
    {
        public string Keyword;
        public long Rank;
        public KeywordRank(string keyword, long rank)
        {
            Keyword = keyword; Rank = rank;
        }
        public int CompareTo(object obj)
        {
            // The cast throws for objects of another type; sorting a list of these puts lower Rank
            // first.
            return Rank.CompareTo(((KeywordRank)obj).Rank);
        }
    }
}
