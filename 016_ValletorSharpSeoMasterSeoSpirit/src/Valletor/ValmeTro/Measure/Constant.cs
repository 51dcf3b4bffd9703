namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Names of the measure kinds and batch queries the main window reacts to.
    /// </summary>
    public static class Constant
    {
        public const string MC_网站关键词 = "网站关键词";
        public const string MC_批量查询综合指标 = "批量查询综合指标";
        public const string MC_批量查询关键词排名 = "批量查询关键词排名";
        public const string MC_批量查询友链 = "批量查询友链";
        public const string MC_批量查询防篡改 = "批量查询防篡改";
        public const string MC_批量查询自动提取关键词 = "批量查询自动提取关键词";
        public const string MC_收录快照 = "收录快照";
        public const string MC_网站关键字排名 = "网站关键字排名";
        public const string MC_百度关键词ABCD = "百度关键字指数";
        public const string MC_防篡改监控 = "防篡改监控";
        public const string MC_友链监控 = "友链监控";
        public const string MC_流量统计 = "网站流量统计";
        public const string MC_流量统计详情 = "关键词访问量";
    }
}
