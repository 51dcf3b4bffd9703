namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Outcome of one measuring.
    /// </summary>
    public enum MeasureStatus
    {
        成功, 失败
    }
}
