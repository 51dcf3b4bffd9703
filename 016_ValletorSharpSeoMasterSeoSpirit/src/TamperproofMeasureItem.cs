using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 网站防篡改，列规优先于页规 (TamperproofMeasureItem.2.cs holds the measuring).
    /// </summary>
    public partial class TamperproofMeasureItem:MeasureItem
    {
    }

}
