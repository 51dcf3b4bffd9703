using System;

namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    /// <summary>
    /// What the warning list shows of a tamper message: the site, what was measured, the result
    /// and the new content, and when it was checked.
    /// </summary>
    public partial class TamperproofMessage
    {
        public enum EMeasureType
        {
            HtmlHostScriptNumber, ObjectNumber, IframeNumber, PageLength, IndexContent, OutputLinkCount
        }

        public string SiteName;

        public int MeasureType;

        public string MeasureResult;

        public string MeasureInfo;

        public DateTime CheckDate;

        public int MeterType;
    }

    public static class EMeasureTypeExtension
    {
        public static string ToStr(this TamperproofMessage.EMeasureType type)
        {
            switch (type)
            {
                case TamperproofMessage.EMeasureType.HtmlHostScriptNumber:
                    return "脚本数量";
                case TamperproofMessage.EMeasureType.ObjectNumber:
                    return "插件数量";
                case TamperproofMessage.EMeasureType.IframeNumber:
                    return "框架数量";
                case TamperproofMessage.EMeasureType.PageLength:
                    return "页面长度";
                case TamperproofMessage.EMeasureType.IndexContent:
                    return "首页内容";
                default:
                    return "出站链接数";
            }
        }
    }
}
