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
        /// <summary>
        /// Created once by the static constructor, so Instance is never null.
        /// </summary>
        private static FakeEngine instance;
        private bool _isInitialed;
        private Dictionary<string, string> _dict;
        public static FakeEngine Instance
        {
            get
            {
                return instance;
            }
        }
        public List<string> GetDict()
        {
            List<string> ret = new List<string>();


            return ret;
        }
        public FakeEngine()
        {
            _isInitialed = false;
        }
        /// <summary>
        /// Only clears the flag; _dict is left as is.
        /// </summary>
        public void Reset()
        {
            this._isInitialed = false;
        }
        public void Initial()
        {
        }
        /// <summary>
        /// 对文本进行分解，记录格式字符串&lt;&gt;记录，处理文本内容Scorpion记录。
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public List<string> RearrangeFragement(string html)
        {
            // Returns a new empty list for any input, including null.
            List<string> ret = new List<string>();
            return ret;
        }
        /// <summary>
        /// Returns an empty string regardless of the source and template.
        /// </summary>
        public string Fake(string sourceContent, string templateString)
        {
            return "";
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
        /// <summary>
        /// Reports every pair as equal, so sorting KeywordRank items leaves no ordering by Rank.
        /// </summary>
        public int CompareTo(object obj)
        {
            return 0;
        }
    }
}
