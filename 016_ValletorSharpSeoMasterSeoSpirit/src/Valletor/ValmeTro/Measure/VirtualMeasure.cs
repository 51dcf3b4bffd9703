namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Groups of measures run together by one call.
    /// </summary>
    public static class VirtualMeasure
    {
        public const string 调用方法类别vip综合查询 = "vip综合查询";
    }
}
