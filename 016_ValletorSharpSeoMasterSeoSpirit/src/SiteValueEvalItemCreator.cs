/*
 * Creates measure items for site value evaluation, adding nothing to its base creator.
 */
using Valletor.ValmeTro.Measure;




namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class SiteValueEvalItemCreator : MeasureItemCreator
    {
    }
}
