/*
 * Provides regex utilities for HTML-like text. It can replace tag elements, collect all matches of
 * a pattern, read the tag name at a position and find the matching close tag. GetEndTagIndex
 * relies on GetTag to read the opening tag's name, then uses a balancing-group regex to skip
 * nested tags of the same name.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Valletor.ValmeTro.Core
{
    public class RegexHelper
    {
        public RegexHelper()
        {
        }

        public static string ReplaceHtmlTag(string source, string tag, string replacement)
        {
            // The greedy (.*) without Singleline spans from the first opening tag to the last
            // closing tag on a line. For example, "<b x>a</b><b y>c</b>" is replaced as one match.
            string pattern = string.Format(@"<{0}[^>]+>(.*)<\/[^>]+>",tag);
            return Regex.Replace(source, pattern, replacement, RegexOptions.IgnoreCase);
        }

        public static string[] Match(string origin, string pattern)
        {
            if (origin == null)
            {
                throw new ArgumentNullException("origin");
            }
            Regex re = new Regex(pattern, RegexOptions.IgnoreCase);
            Match m = re.Match(origin);

            List<string> rs = new List<string>();
            // Each loop adds the full text of one non-overlapping match, in order of position.
            while (m.Success)
            {
                Group g = m.Groups[0];
                rs.Add(g.ToString());
                m = m.NextMatch();
            }
            return rs.ToArray();
        }

        public static Tag GetTag(string content, int currentIndex)
        {
            Tag tag = new Tag();

            // On null content or an out-of-range index, the Tag is returned without any field set
            // here.
            if (content == null || currentIndex < 0 || currentIndex >= content.Length)
            {
                return tag;
            }

            if (content[currentIndex] == '<')
            {
                // The name runs from after '<' to the first space or '>'. For example, "<div
                // class=x>" at index 0 gives TagName "div" and BeginIndex 0.
                int blankIndex = content.IndexOfAny(new char[] { ' ', '>' }, currentIndex);
                if (blankIndex > 0)
                {
                    tag.TagName = content.Substring(currentIndex + 1, blankIndex - currentIndex - 1);
                    tag.BeginIndex = currentIndex;
                    return tag;
                }
            }
            return tag;
        }

        /// <summary>
        /// Gets the index of the end tag.
        /// </summary>
        /// <param name="beginTagIndex">Index of the begin tag.</param>
        /// <returns></returns>
        public static int GetEndTagIndex(string content, int beginTagIndex)
        {
            //get the first tag
            Tag tag = GetTag(content, beginTagIndex);

            if (tag.BeginIndex != -1)
            {
                string str = content.Substring(beginTagIndex);

                string beginTag = "(<" + tag.TagName + "[ >])";
                string endTag = "(</" + tag.TagName + ">)";

                // Group d pushes on each nested opening tag of the same name and pops on each
                // matching close. The conditional (?(d)(?!)) fails unless the stack is empty, so
                // group 2 matches only the close tag that pairs with the first opening tag. For
                // example, "<div><div></div></div>" from 0 puts group 2 at index 16.
                string pattern = string.Format("{0}(?>(?<d><{2}[ >])|(?<-d></{2}>)|(?!<{2}[ >]|</{2}>).)*(?(d)(?!)){1}",beginTag, endTag, tag.TagName);

                Regex re = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                Match m = re.Match(str);
                while (m.Success)
                {
                    if (m.Groups.Count > 1)
                    {
                        Group g = m.Groups[2];
                        CaptureCollection capColl = g.Captures;
                        // Capture indexes are relative to the substring, so beginTagIndex is added
                        // back to give a position in the full content.
                        return beginTagIndex + capColl[0].Index;
                    }
                    m = m.NextMatch();

                }
            }

            // -1 means there is no tag at the index or no balanced closing tag.
            return -1;

        }
    }
}
