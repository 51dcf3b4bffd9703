using System.Collections.Generic;
using System.Text.RegularExpressions;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 热门关键词 window: the word-frequency scan of a page (its phrases between punctuation,
    /// 2 to 10 characters, most frequent first).
    /// </summary>
    public class HotKeywordForm : ToolForm
    {
        public HotKeywordForm(StatForm statForm)
            : base(statForm, "热门关键词", "网址：", null, "热门关键词", "次数")
        {
        }

        protected override void Query(string input, List<string> keywords)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (string phrase in Regex.Split(PageText(HttpService.GetHtml(ToUrl(input))), "[\\s\\p{P}\\p{S}]+"))
            {
                if (phrase.Length >= 2 && phrase.Length <= 10)
                {
                    counts[phrase] = counts.ContainsKey(phrase) ? counts[phrase] + 1 : 1;
                }
            }
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>(counts);
            list.Sort((x, y) => y.Value.CompareTo(x.Value));
            for (int i = 0; i < list.Count && i < 50; i++)
            {
                AddRow(list[i].Key, list[i].Value);
            }
        }
    }
}
