using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网站测速测量创建器
    /// </summary>
    public class SpeedMeasureItemCreator : MeasureItemCreator
    {
    }
}
