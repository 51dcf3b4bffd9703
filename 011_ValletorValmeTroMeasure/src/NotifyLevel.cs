/*
 * Three notification levels without explicit values, so they number 0 to 2.
 */
namespace Valletor.ValmeTro.Measure
{
   public enum NotifyLevel
    {
        紧急,中等,普通
    }
}
