/*
 * Renders a web-stat measure value as an HTML table, and describes the item by the field name held
 * in its param. WebStatMeasureValue carries the figures that the table shows.
 */
using System.Web;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网站统计数据收集器 (WebStatDataGetterMeasureItem.2.cs holds the measuring).
    /// </summary>
    public partial class WebStatDataGetterMeasureItem: MeasureItem
    {
        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            // A value of any other MeasureValue type makes this cast throw. A null mv passes the
            // cast and then fails on the first property read.
            WebStatMeasureValue v = (WebStatMeasureValue)mv;
            // Shows nine figures in three rows of three label/value pairs: traffic counts, then
            // visit counts with the search-engine referral total, then that total split by engine.
            return string.Format("<table border=\"0\"><tr><td>IP：</td><td>{0}</td><td>PV：</td><td>{1}</td><td>UV：</td><td>{2}</td></tr>" +
                "<tr><td>访问次数：</td><td>{3}</td><td>访客数：</td><td>{4}</td><td>搜索引擎来路：</td><td>{5}</td></tr>" +
                "<tr><td>百度：</td><td>{6}</td><td>谷歌：</td><td>{7}</td><td>其他：</td><td>{8}</td></tr></table>",
                v.IPs, v.PageView, v.UV, v.VisitCount, v.VisitorCount, v.SearchEngineOutLink,
                v.SearchEngineOutLink_BaiDu, v.SearchEngineOutLink_Google, v.SearchEngineOutLink_Other);
        }

        public override string Description
        {
            // If Param is not a WebStatMeasureParam, the cast throws.
            get { return "网站统计：" + ((WebStatMeasureParam)Param).FieldName; }
        }
    }

    /// <summary>
    /// The figures of one period of a web-stat account.
    /// </summary>
    public class WebStatMeasureValue : MeasureValue
    {
        /// <summary>
        /// The figures are stored as strings, so they appear exactly as stored, with no number
        /// formatting.
        /// </summary>
        public string IPs { get; set; }
        public string PageView { get; set; }
        public string SearchEngineLink { get; set; }
        public string SearchEngineOutLink { get; set; }
        public string SearchEngineOutLink_BaiDu { get; set; }
        public string SearchEngineOutLink_Google { get; set; }
        public string SearchEngineOutLink_Other { get; set; }
        public string SearchEngineOutLink_SoSo { get; set; }
        public string SearchEngineOutLink_Yahoo { get; set; }
        public string SiteLink { get; set; }
        public string UV { get; set; }
        public string VisitCount { get; set; }
        public string VisitorCount { get; set; }
    }
}
