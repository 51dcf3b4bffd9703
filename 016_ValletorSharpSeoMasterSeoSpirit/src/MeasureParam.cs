using Valletor.ValmeTro;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Base for search-engine parameters. Serialization yields an empty string, deserialization
    /// yields null, and any two instances compare equal.
    /// </summary>
    public class MeasureParamSE : MeasureParam
    {
        public string SearchEngineName { get; set; }

        public override string Serialize()
        {
            return "";
        }

        public override object Deserialize(string content)
        {
            return null;
        }

        public override bool Equal(MeasureParam obj)
        {
            return true;
        }
    }



    /// <summary>
    /// Carries the checked site address and, after a check, the preview link markup written into
    /// Style.
    /// </summary>
    public class RankMeasureParam : MeasureParamSE
    {
        #region MeasureParamSE Members
        public string Url { get; set; }

        public string Style { set; get; }

        /// <summary>
        /// Only the base values are produced, so Url and Style are not persisted through this
        /// method.
        /// </summary>
        public override string Serialize()
        {
            return "";
        }

        public override bool Equal(MeasureParam obj)
        {
            return true;
        }
        #endregion
    }
}
