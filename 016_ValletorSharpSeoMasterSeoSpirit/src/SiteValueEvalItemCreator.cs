using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoReport;



namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Adds nothing to MeasureItemCreator; all behaviour is inherited.
    /// </summary>
    public class SiteValueEvalItemCreator : MeasureItemCreator
    {
    }
}
