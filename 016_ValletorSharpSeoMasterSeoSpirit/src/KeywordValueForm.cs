using System.Collections.Generic;
using System.Text.RegularExpressions;
using Valletor.SharpSeoMaster.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 关键词价值评估 window: each keyword's last Baidu index kept for the current site against
    /// the number of Baidu results for it (competition); value = index per 10,000 results.
    /// </summary>
    public class KeywordValueForm : ToolForm
    {
        public KeywordValueForm(StatForm statForm)
            : base(statForm, "关键词价值评估", "关键词：", null, "关键词", "百度指数", "搜索结果数", "价值")
        {
        }

        protected override string DefaultInput(SiteInfo site)
        {
            return string.Join(",", SiteKeywords(site).ToArray());
        }

        protected override void Query(string input, List<string> keywords)
        {
            keywords = Split(input);
            SiteInfo site = Program.MainForm == null ? null : Program.MainForm.CurrentSite;
            SqlitePersistence persistence = MeasureManager.Persistence as SqlitePersistence;
            Dictionary<string, int> index = site == null || persistence == null ? new Dictionary<string, int>() : persistence.GetKeywordLastIndex(site, keywords);
            AbstractQueryEngine baidu = MeasureKinds.GetEngine("百度");
            foreach (string keyword in keywords)
            {
                // The kept index is negated (-1 for a stored 0, 0 for none).
                int bi = index.ContainsKey(keyword) ? (index[keyword] == -1 ? 0 : -index[keyword]) : 0;
                Match m = Regex.Match(baidu.GetContent(baidu.GetSearchUrl(keyword), null, ""), "约\\s*(?:<[^>]+>\\s*)*([\\d,]+)");
                long results = m.Success ? long.Parse(m.Groups[1].Value.Replace(",", "")) : 0;
                AddRow(keyword, bi, m.Success ? results.ToString() : "-", results == 0 ? "-" : (bi * 10000.0 / results).ToString("0.##"));
            }
        }
    }
}
