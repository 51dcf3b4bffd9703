using System.Collections.Generic;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 关键词密度查询 window: how often each keyword stands in the page's text.
    /// </summary>
    public class KeywordDensityForm : ToolForm
    {
        public KeywordDensityForm(StatForm statForm)
            : base(statForm, "关键词密度查询", "网址：", "关键词：", "关键词", "出现次数", "页面字数", "密度(%)")
        {
        }

        protected override void Query(string input, List<string> keywords)
        {
            string text = PageText(HttpService.GetHtml(ToUrl(input)));
            foreach (string keyword in keywords)
            {
                AddRow(keyword, Count(text, keyword), text.Length, Density(text, keyword));
            }
        }
    }
}
