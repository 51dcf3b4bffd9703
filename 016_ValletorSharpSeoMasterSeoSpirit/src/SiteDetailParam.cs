using Valletor.ValmeTro;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Holds the statistics period. Serialize writes only an empty string and Equal treats every
    /// parameter as equal, so Period never affects comparison or storage.
    /// </summary>
    public class SiteDetailParam : MeasureParamSE
    {
        public string Period { get; set; }

        public override string Serialize()
        {
            return "";
        }

        public override bool Equal(MeasureParam obj)
        {
            return true;
        }
    }
    
    
}
