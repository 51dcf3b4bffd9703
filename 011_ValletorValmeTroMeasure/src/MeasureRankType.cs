/*
 * Three rank orderings; every later member is an alias of one of them.
 */
namespace Valletor.ValmeTro.Measure
{
  public enum MeasureRankType
    {
      从大到小, 从小到大, 无,
      Value = 从大到小,
      Cost = 从小到大, 排名 = 从小到大, 关键词排名 = 从小到大,
      D = 无
  }
}
