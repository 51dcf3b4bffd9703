using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 关键词优化评估 window: for each keyword, whether the page's title, meta keywords, meta
    /// description and H1 hold it and whether its density lies in 2%-8%; 20 points each.
    /// </summary>
    public class KeywordEvaluateForm : ToolForm
    {
        public KeywordEvaluateForm(StatForm statForm)
            : base(statForm, "关键词优化评估", "网址：", "关键词：", "关键词", "标题", "Keywords", "Description", "H1", "密度(%)", "得分")
        {
        }

        protected override void Query(string input, List<string> keywords)
        {
            string html = HttpService.GetHtml(ToUrl(input));
            string text = PageText(html);
            string[] places = { Tag(html, "title"), Meta(html, "keywords"), Meta(html, "description"), Tag(html, "h1") };
            foreach (string keyword in keywords)
            {
                List<object> row = new List<object>();
                row.Add(keyword);
                int score = 0;
                foreach (string place in places)
                {
                    bool has = Count(place, keyword) > 0;
                    score += has ? 20 : 0;
                    row.Add(has ? "有" : "无");
                }
                double density = Density(text, keyword);
                score += density >= 2 && density <= 8 ? 20 : 0;
                row.Add(density);
                row.Add(score);
                AddRow(row.ToArray());
            }
        }
    }
}
