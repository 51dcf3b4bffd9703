/*
 * Asks for a page address and downloads the page. It gathers the url(...) image references in the
 * page's HTML and in each stylesheet its link tags point to, then lists them in a message box.
 * CollectImages does the shared step: the page pass and each stylesheet pass append to one list,
 * in order, without repeats.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class ExtraImgFromCssSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            //输入url

            string inputKeyword;
            if (!Valletor.ValmeTro.Utility.UtilityTool.XInputBox("获取网页css文本中的img", "请输入url", out inputKeyword))
            {
                return;
            }

            //判断是否空
            //获得url
            if (context.Current == null)
            {
                MessageBox.Show("请选择一个站点属性");
                return;
            }
            //页面引用的css，及页面内的样式
            Uri page = new Uri(inputKeyword.Contains("://") ? inputKeyword : "http://" + inputKeyword);
            string html = HttpService.GetHtml(page.ToString());
            List<string> images = new List<string>();
            CollectImages(page, html, images);
            foreach (Match m in Regex.Matches(html, "<link[^>]+href\\s*=\\s*[\"']?([^\"' >]+\\.css[^\"' >]*)", RegexOptions.IgnoreCase))
            {
                // Stylesheet hrefs resolve against the page. Images inside a stylesheet resolve
                // against that stylesheet's own address, which is passed as the base below.
                Uri css = new Uri(page, m.Groups[1].Value);
                CollectImages(css, HttpService.GetHtml(css.ToString()), images);
            }
            // An empty list gives a fixed notice; otherwise each address goes on its own line.
            MessageBox.Show(images.Count == 0 ? "css中没有图片" : string.Join("\r\n", images.ToArray()), "css中的图片");
        }

        /// <summary>
        /// The images named by url(...) in a style text, as absolute addresses.
        /// </summary>
        internal static void CollectImages(Uri baseUri, string css, List<string> images)
        {
            foreach (Match m in Regex.Matches(css, "url\\(\\s*[\"']?([^\"')]+)[\"']?\\s*\\)", RegexOptions.IgnoreCase))
            {
                // Trim removes spaces left inside the parentheses. The Contains check keeps only
                // the first occurrence, so an image named in both the page and a stylesheet is
                // listed once.
                string image = new Uri(baseUri, m.Groups[1].Value.Trim()).ToString();
                if (!images.Contains(image))
                {
                    images.Add(image);
                }
            }
        }




        public override string Schema
        {
            get { return "extraimgfromcss"; }
        }
    }
}
