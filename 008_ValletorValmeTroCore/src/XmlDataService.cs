using System.Collections.Generic;
using System.Xml;

namespace Valletor.ValmeTro.Core
{
    public class XmlDataService
    {
        /// <summary>
        /// 取 xpath 选中的第一个节点的值；没有选中时依次试备用 XPath，都没有时返回 defaultValue。
        /// </summary>
        public static string GetXmlNodeValue(XmlNode context, string xpath, List<string> backupXpaths, XPathValueType valueType, string defaultValue)
        {
            XmlNode node = context.SelectSingleNode(xpath);
            if (node == null && backupXpaths != null)
            {
                foreach (string backup in backupXpaths)
                {
                    node = context.SelectSingleNode(backup);
                    if (node != null)
                    {
                        break;
                    }
                }
            }
            if (node == null)
            {
                return defaultValue;
            }
            switch (valueType)
            {
                case XPathValueType.InnerText:
                case XPathValueType.OuterText:
                    return node.InnerText;
                case XPathValueType.InnerXml:
                    return node.InnerXml;
                case XPathValueType.OuterXml:
                    return node.OuterXml;
                default:
                    return node.Value ?? node.InnerText;
            }
        }
    }
}
