using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 网页全面分析 window: a page's title, meta tags, headings, size, links and images.
    /// </summary>
    public class InfoForm : ToolForm
    {
        public InfoForm()
            : base(null, "网页全面分析", "网址：", null, "项目", "结果")
        {
        }

        protected override void Query(string input, List<string> keywords)
        {
            Uri page = new Uri(ToUrl(input));
            Stopwatch sw = Stopwatch.StartNew();
            string html = HttpService.GetHtml(page.ToString());
            sw.Stop();
            string title = Tag(html, "title");
            int inner = 0, outer = 0;
            foreach (UrlItem item in HttpService.Extract(page, html, "http"))
            {
                if (item.Uri.Host == page.Host) inner++; else outer++;
            }
            int images = Regex.Matches(html, "<img\\b", RegexOptions.IgnoreCase).Count;
            int noAlt = images - Regex.Matches(html, "<img\\b[^>]*\\balt\\s*=\\s*[\"']?[^\"'\\s>]", RegexOptions.IgnoreCase).Count;
            AddRow("标题", title);
            AddRow("标题长度", title.Length);
            AddRow("Keywords", Meta(html, "keywords"));
            AddRow("Description", Meta(html, "description"));
            AddRow("H1", Tag(html, "h1"));
            AddRow("页面大小(字节)", html.Length);
            AddRow("文字数", PageText(html).Length);
            AddRow("站内链接", inner);
            AddRow("站外链接", outer);
            AddRow("图片(无alt)", images + "(" + noAlt + ")");
            AddRow("下载时间(毫秒)", sw.ElapsedMilliseconds);
        }
    }
}
