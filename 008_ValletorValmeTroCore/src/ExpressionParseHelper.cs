/*
 * Uses regular expressions built at runtime from their capture groups to do two jobs: split a
 * condition expression into left operand, operator and right operand, and extract the text between
 * bracket characters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 和表达式解析相关的辅助工具类。
    /// </summary>
    public class ExpressionParseHelper
    {
        /// <summary>
        /// 解析条件表达式。
        /// </summary>
        public static string[] ParseExpression(string expresion)
        {
            if (expresion == null)
            {
                throw new ArgumentNullException("expresion");
            }

            // Word operators and symbol operators are kept as space-separated lists, and each list
            // is turned into regex alternatives below.
            StringBuilder operator1s = new StringBuilder();
            StringBuilder operator2s = new StringBuilder();
            operator1s.Append("equal lessthan morethan");
            operator2s.Append("* $ & @ ! # ^ %");
            string[] part = new string[3];
            string expRegex = expresion;
            StringBuilder ops = new StringBuilder();
            if (operator1s.ToString() != "")
            {
                // Turns the word list into \bequal\b|\blessthan\b|\bmorethan\b. It then adds one
                // or two of =, > or < (such as >=, <> or ==) and a trailing bar.
                ops.Append(@"\b" + Regex.Replace(operator1s.ToString(), " ", @"\b|\b", RegexOptions.None) + @"\b|" +
                                    @"[=><]{1,2}" + "|");
            }
            if (operator2s.ToString() != "")
            {
                // Puts a backslash before each symbol, giving \*|\$|\&|..., so characters like *
                // and $ match literally.
                ops.Append(@"\" + Regex.Replace(operator2s.ToString(), " ", @"|\", RegexOptions.Singleline));
            }
            // TrimEnd drops any trailing bar so the alternation has no empty branch. Operands may
            // not contain >, < or =. Example: "age >= 18" yields "age", ">=", "18" after trimming.
            string patternstr = @"^([^><=]+)\s*(" + ops.ToString().TrimEnd(new char[] { '|' }) + @")\s*([^><=]+)$";
            Regex r = new Regex(patternstr,
                     RegexOptions.IgnoreCase);
            Match m = r.Match(expRegex);
            int count = 0;
            // The pattern is anchored at both ends, so at most one match exists. count is
            // therefore 3 on success or 0, and the check below rejects an expression that does not
            // match.
            while (m.Success)
            {
                for (int i = 1; i < 4; i++)
                {
                    Group g = m.Groups[i];
                    part[i - 1] = g.ToString().Trim();
                    count++;
                }

                m = m.NextMatch();
            }
            if (count != 3)
            {
                throw new ArgumentException("表达解析错误！共匹配" + count + "次！");
            }
            return part;
        }

        /// <summary>
        /// 筛取出大括号中的内容作为查询表达式。
        /// </summary>
        public static string[] Distill(string origin)
        {
            // With no prefix and the default braces, returns every {...} fragment.
            return ExpressionParseHelper.Distill(origin, null);
        }
        /// <summary>
        /// 筛取出大括号中的内容作为查询表达式。
        /// </summary>
        public static string[] Distill(string origin,string chead)
        {
            return ExpressionParseHelper.Distill(origin, chead,'{','}');
        }
        /// <summary>
        /// 筛取出大括号中的内容作为查询表达式。
        /// </summary>
        public static string[] Distill(string origin, string chead,char quotestart,char quoteend)
        {
            if (origin == null)
            {
                throw new ArgumentNullException("origin");
            }
            // For the default braces this builds {([^}]+)\}, which captures one or more characters
            // up to the first closing char. Empty pairs such as {} yield nothing.
            string patternstr = quotestart + @"([^"+quoteend+@"]+)\" + quoteend;
            if (chead != null)
            {
                // With chead "$" the pattern becomes \$\{([^}]+)\}, so "${a} {b}" yields only "a".
                patternstr = @"\"+chead+@"\" + patternstr;
            }
            Regex r = new Regex(patternstr, RegexOptions.IgnoreCase);
            Match m = r.Match(origin);
            List<string> part = new List<string>();
            while (m.Success)
            {
                Group g = m.Groups[1];
                part.Add(g.ToString());
                m = m.NextMatch();
            }
            // Returns an empty array, not null, when nothing matches.
            return part.ToArray();
        }
    }
}
