using Valletor.ValmeTro;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Holds the statistics period (D1, W1, M1 or Y1), serialized as engine, or engine|period with a period.
    /// </summary>
    public class SiteDetailParam : MeasureParamSE
    {
        public string Period { get; set; }

        public override string Serialize()
        {
            return string.IsNullOrEmpty(Period) ? SearchEngineName : SearchEngineName + "|" + Period;
        }

        public override object Deserialize(string content)
        {
            string[] s = (content ?? "").Split('|');
            SearchEngineName = s[0];
            Period = s.Length > 1 ? s[1] : null;
            return this;
        }
    }
    
    
}
