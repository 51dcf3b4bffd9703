using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 从CSS window: the images named in a page's own styles and in the style sheets it links.
    /// </summary>
    public class SiteTrialForm : ToolForm
    {
        public SiteTrialForm()
            : base(null, "从CSS中获取图片", "网址：", null, "图片")
        {
        }

        protected override void Query(string input, List<string> keywords)
        {
            Uri page = new Uri(ToUrl(input));
            string html = HttpService.GetHtml(page.ToString());
            List<string> images = new List<string>();
            ExtraImgFromCssSchemaCommand.CollectImages(page, html, images);
            foreach (Match m in Regex.Matches(html, "<link[^>]+href\\s*=\\s*[\"']?([^\"' >]+\\.css[^\"' >]*)", RegexOptions.IgnoreCase))
            {
                Uri css = new Uri(page, m.Groups[1].Value);
                ExtraImgFromCssSchemaCommand.CollectImages(css, HttpService.GetHtml(css.ToString()), images);
            }
            foreach (string image in images)
            {
                AddRow(image);
            }
        }
    }
}
