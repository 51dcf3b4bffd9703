namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 由 XPath 选中的节点取哪一种值。
    /// </summary>
    public enum XPathValueType
    {
        Undefined,
        Value,
        InnerText,
        OuterText,
        InnerXml,
        OuterXml
    }
}
