/*
 * Three measure states; the last two members alias the second and third.
 */
namespace Valletor.ValmeTro.Measure
{
   public enum MeasureState
    {
        无数据, 数据可用, 正在刷新数据,
        成功 = 数据可用, 更新中 = 正在刷新数据
    }
}
