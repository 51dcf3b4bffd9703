using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Has no state: it serializes to empty; two are equal when they are of this type for one site.
    /// </summary>
    public class TamperproofMeasureParam : MeasureParam
    {
        public override string Serialize()
        {
            return "";
        }

        public override object Deserialize(string content)
        {
            return this;
        }

        public override bool Equal(MeasureParam obj)
        {
            return obj is TamperproofMeasureParam && obj.Site == Site;
        }
    }
}
