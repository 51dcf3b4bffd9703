namespace Valletor.ValmeTro.Measure
{
    public static class BaiduKeyword
    {
        /// <summary>
        /// Key of the Baidu index measure of a keyword (not bound to a site).
        /// </summary>
        public static string BuildMeasureName(string keyword)
        {
            return MeasureItem.BuildKey("", "百度关键字指数", keyword);
        }
    }
}
