namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Whether the engine holds measure items to refresh.
    /// </summary>
    public enum MeasureEngineState
    {
        未解析, 解析成功
    }
}
