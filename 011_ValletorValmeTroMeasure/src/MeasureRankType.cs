namespace Valletor.ValmeTro.Measure
{
  /// <summary>
  /// Sort direction for ranking a measure, or none.
  /// </summary>
  public enum MeasureRankType
    {
      从大到小, 从小到大, 无
  }
}
