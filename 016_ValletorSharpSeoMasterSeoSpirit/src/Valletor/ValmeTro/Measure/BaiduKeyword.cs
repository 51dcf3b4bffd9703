namespace Valletor.ValmeTro.Measure
{
    public static class BaiduKeyword
    {
        /// <summary>
        /// Key of the Baidu index measure of a keyword of a site.
        /// </summary>
        public static string BuildMeasureName(string host, string keyword)
        {
            return MeasureItem.BuildKey(host, "百度关键字指数", keyword);
        }
    }
}
