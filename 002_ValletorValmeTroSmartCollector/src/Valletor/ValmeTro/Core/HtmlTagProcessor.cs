using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 处理HTML类。
    /// </summary>
    public class HtmlTagProcessor
    {
        /// <summary>
        /// 清空html标记
        /// </summary>
        /// <param name="HtmlStr">输入</param>
        /// <param name="tags">标记列表</param>
        /// <returns>已清除指定标记的字符串</returns>
        public static string ClearHtml(string HtmlStr, List<string> tags)
        {
            // A null tag list leaves the input untouched.
            if (tags == null) return HtmlStr;
            foreach (string tag in tags)
            {
                // Each tag becomes a pattern matching opening and closing tags, e.g. "p" gives
                // <\/?p(?=[\s/>])[^>]*>, so the name must end at whitespace, '/' or '>' and <pre>
                // is kept. Tag names go in unescaped, so regex characters act as pattern syntax.
                HtmlStr = ReplaceHtml("<\\/?" + tag + "(?=[\\s/>])[^>]*>", HtmlStr, "");
            }
            return HtmlStr;
        }
        public static string ReplaceHtml(string Pattern, string HtmlStr, string replacement)
        {
            // Null or empty input is returned as is, skipping Regex.Replace.
            if (string.IsNullOrEmpty(HtmlStr)) return HtmlStr;
            return Regex.Replace(HtmlStr, Pattern, replacement);
        }

    }
}
