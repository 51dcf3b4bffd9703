using HtmlAgilityPack;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 把 HTML 转为纯文本：去掉标记、脚本和样式，还原字符实体。
    /// </summary>
    public class Html2Text
    {
        public string ConvertHtml(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//script|//style");
            if (nodes != null)
            {
                foreach (HtmlNode node in nodes)
                {
                    node.Remove();
                }
            }
            return HtmlEntity.DeEntitize(doc.DocumentNode.InnerText);
        }
    }
}
