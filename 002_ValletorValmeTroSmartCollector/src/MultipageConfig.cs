/*
 * Builds the URL list of a paged listing in one of two ways. It can select link nodes from the
 * first page's HTML with an XPath, or it can count upward from a numbered file name. The public
 * fields choose the mode and supply its pattern, and they must be set before GetUrlList is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Dom.CSharp;
using ICSharpCode.SharpDevelop.Services;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.HtmlDataSource;
using System.Xml.Serialization;
using ICSharpCode.SharpDevelop.Util;
using CookComputing.XmlRpc;
using HtmlAgilityPack;

namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// 这个类应该暂时没用。
    /// </summary>
    public class MultipageConfig
    {
        /// <summary>
        /// 不管页数是由强转递增还是模式匹配。
        /// </summary>
        public string UrlPostfix;
        #region 递增模式
        /// <summary>
        /// 首页的数字前面是否有数字？
        /// 第一页是　news_index.html
        /// 然后是news_index_2.html
        /// </summary>
        public bool IsFirstContianNum;
        /// <summary>
        /// 上面的news前缀就是
        /// </summary>
        public string NumPrefix;
        /// <summary>
        /// 上面的这个2，有的站是2，有的是11，取决与这个属性
        /// </summary>
        public int SecondPageNum;
        #endregion
        #region 内容匹配模式
        /// <summary>
        /// 内容匹配模式?
        /// 有的网站分页属性不是严格的数字，而且中间会被插入广告，此时就无法使用增量型分页了，
        /// 必须匹配分页内容中的URL.
        /// </summary>
        public bool IsXpathGetList;
        /// <summary>
        /// 上面是否启用Url匹配，这里是匹配XPath用的。
        /// </summary>
        public string Xpath;
        #endregion

        /// <summary>
        /// 最终都到这里来了。
        /// </summary>
        /// <param name="firstpageUrl"></param>
        /// <param name="pagecount"></param>
        /// <param name="pagehtml"></param>
        /// <returns></returns>
        public List<string> GetUrlList(string firstpageUrl, int pagecount, string pagehtml)
        {
            List<string> list = new List<string>();
            // XPath mode ignores pagecount. Each node's href, or its trimmed text when href is
            // missing, is resolved against firstpageUrl. Repeats are dropped while keeping
            // first-seen order. A value System.Uri cannot parse throws.
            if (IsXpathGetList)
            {
                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(pagehtml ?? "");
                HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(Xpath);
                if (nodes != null)
                {
                    foreach (HtmlNode node in nodes)
                    {
                        string url = new System.Uri(new System.Uri(firstpageUrl), node.GetAttributeValue("href", node.InnerText.Trim())).AbsoluteUri;
                        if (!list.Contains(url))
                            list.Add(url);
                    }
                }
            }
            else
            {
                //如 news_index.html、news_index_2.html ...：NumPrefix 为 news_index_，UrlPostfix 为 .html
                string folder = firstpageUrl.Substring(0, firstpageUrl.LastIndexOf('/') + 1);
                // Example: first page ".../news_index.html", NumPrefix "news_index_",
                // SecondPageNum 2, UrlPostfix ".html", pagecount 3 gives the first page, then
                // news_index_2.html and news_index_3.html in the same folder. With
                // IsFirstContianNum the first entry becomes news_index_1.html instead. A URL with
                // no '/' gives an empty folder.
                list.Add(IsFirstContianNum ? folder + NumPrefix + (SecondPageNum - 1) + UrlPostfix : firstpageUrl);
                // pagecount of 1 or less adds nothing here, leaving only the first page.
                for (int i = 1; i < pagecount; i++)
                {
                    list.Add(folder + NumPrefix + (SecondPageNum + i - 1) + UrlPostfix);
                }
            }
            return list;
        }
    }
}
