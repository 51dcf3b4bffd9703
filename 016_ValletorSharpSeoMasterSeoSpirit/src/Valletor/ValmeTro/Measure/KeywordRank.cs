namespace Valletor.ValmeTro.Measure
{
    public static class KeywordRank
    {
        /// <summary>
        /// Key of the keyword-rank measure of a site for one keyword.
        /// </summary>
        public static string BuildMeasureName(string host, string keyword)
        {
            return MeasureItem.BuildKey(host, "网站关键字排名", "百度|" + keyword);
        }
    }
}
