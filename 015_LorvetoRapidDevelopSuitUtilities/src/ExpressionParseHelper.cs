/*
 * Splits comparison text into two operands and an operator, and pulls marked names such as #{Name}
 * out of template text. Both work through regular expressions built at call time. ParseExpression
 * returns exactly three trimmed strings or throws. The Distill overloads return every marked name
 * in order and fill in the default marker # and the default braces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// 表达式解析帮助类
    /// </summary>
    public class ExpressionParseHelper
    {
        /// <summary>
        /// 表达式解析
        /// </summary>
        /// <param name="expresion"></param>
        /// <returns></returns>
        public static string[] ParseExpression(string expresion)
        {
            if (expresion == null)
            {
                throw new ArgumentNullException("expresion");
            }

            //运算符
            StringBuilder sbOPCode = new StringBuilder();
            //操作数
            StringBuilder sbOPVar = new StringBuilder();
            //OP正则
            sbOPCode.Append("equal lessthan morethan");
            //OP
            sbOPVar.Append("* $ & @ ! # ^ %");

            //返回值
            string[] rtn = new string[3];
            //所有的对应的最前最后
            string reg = expresion;
            //{  "!" ,  "equal"  ,  "0"  } 
            StringBuilder sb = new StringBuilder();

            // The word operators become \bequal\b|\blessthan\b|\bmorethan\b, followed by
            // [=><]{1,2} for symbol forms such as >= or <>.
            if (sbOPCode.ToString() != "")
                sb.Append(@"\b" + Regex.Replace(sbOPCode.ToString(), " ", @"\b|\b") + @"\b|[=><]{1,2}|");

            // Each symbol gets a backslash so it is literal in the pattern, giving
            // \*|\$|\&|\@|\!|\#|\^|\%.
            if (sbOPVar.ToString() != "")
                sb.Append(@"\" + Regex.Replace(sbOPVar.ToString(), " ", "|\\", RegexOptions.Singleline));

            // The pattern is anchored at both ends, and the operands may not contain <, > or =.
            // For "a >= 5" the groups are "a ", ">=" and " 5", trimmed to {"a", ">=", "5"}.
            // IgnoreCase lets EQUAL match equal.
            string regexp = @"^([^><=]+)\s*(" + sb.ToString().TrimEnd('|') + @")\s*([^><=]+)$";

            Regex regex = new Regex(regexp, RegexOptions.IgnoreCase);

            Match matches = regex.Match(reg);
            //count  =  3  
            int count = 0;

            // Because of the anchors there is at most one match, so count ends as either 3 or 0.
            // Zero means the text had no recognised operator between two operands.
            while (matches.Success)
            {
                for (int i = 1; i < 4; i++)
                {
                    Group groups = matches.Groups[i];
                    rtn[i - 1] = groups.ToString().Trim();
                    count++;
                }
                matches = matches.NextMatch();
            }

            if (count != 3)
            {
                throw new ArgumentException("表达解析错误！共匹配" + count + "次！");
            }

            return rtn;
        }

        /// <summary>
        /// 表达式解析——"#{所需要解析的项}"
        /// </summary>
        /// <param name="origin">待解析的文本</param>
        /// <returns>解析后的结果</returns>
        public static string[] Distill(string origin)
        {
            return Distill(origin, '#', '{', '}');
        }

        /// <summary>
        /// 表达式解析——"{所需要解析的项}"
        /// </summary>
        /// <param name="origin">待解析的文本</param>
        /// <param name="chead">头</param>
        /// <returns>解析后的结果</returns>
        public static string[] Distill(string origin, char chead)
        {
            return Distill(origin, chead, '{', '}');
        }

        /// <summary>
        /// 表达式解析( [Articles_ID], [Title], [Articles_Content] )
        /// </summary>
        /// <param name="origin">待解析的文本</param>
        /// <param name="chead">标记头</param>
        /// <param name="quotestart">起引号标记</param>
        /// <param name="quoteend">终引号标记</param>
        /// <returns>解析后的结果</returns>
        public static string[] Distill(string origin, char chead, char quotestart, char quoteend)
        {
            if (origin == null)
            {
                throw new ArgumentNullException("origin");
            }
            String specialchar = @"\" + chead;            //定义头仅仅只能定义一个字符
            String quotestart2 = @"\" + quotestart;
            String quoteend2 = @"\" + quoteend;

            // With the defaults the pattern is \#\{([^}]+)\}. "#{Name} and #{Age}" yields {"Name",
            // "Age"}, while "#{}" yields nothing because the name needs at least one character.
            String expresion = specialchar + quotestart2 + @"([^" + quoteend + "]+)" + quoteend2;

            Regex reg = new Regex(expresion, RegexOptions.IgnoreCase);

            Match matchers = reg.Match(origin);

            List<string> sFieldList = new List<string>();

            while (matchers.Success)
            {
                Group group = matchers.Groups[1];
                sFieldList.Add(group.ToString());

                matchers = matchers.NextMatch();
            }
            return sFieldList.ToArray();
        }
    }
}
