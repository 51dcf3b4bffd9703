using System.Collections.Generic;
using System.Text.RegularExpressions;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 长尾关键词挖掘 window: the longer phrases holding each keyword that Baidu's result page
    /// links (related searches, result titles).
    /// </summary>
    public class KeywordLongTailForm : ToolForm
    {
        public KeywordLongTailForm(StatForm statForm)
            : base(statForm, "长尾关键词挖掘", "关键词：", null, "关键词", "长尾关键词")
        {
        }

        protected override string DefaultInput(SiteInfo site)
        {
            return string.Join(",", SiteKeywords(site).ToArray());
        }

        protected override void Query(string input, List<string> keywords)
        {
            AbstractQueryEngine baidu = MeasureKinds.GetEngine("百度");
            foreach (string keyword in Split(input))
            {
                List<string> found = new List<string>();
                foreach (Match m in Regex.Matches(baidu.GetContent(baidu.GetSearchUrl(keyword), null, ""), "<a[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    string phrase = PageText(m.Groups[1].Value);
                    if (phrase.Length > keyword.Length && phrase.Contains(keyword) && !found.Contains(phrase))
                    {
                        found.Add(phrase);
                        AddRow(keyword, phrase);
                    }
                }
            }
        }
    }
}
