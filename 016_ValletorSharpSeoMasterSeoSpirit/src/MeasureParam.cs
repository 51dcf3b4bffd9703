using Valletor.ValmeTro;
using Valletor.ValmeTro.Measure;
using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Base for search-engine parameters: the engine's name is the serialized form.
    /// </summary>
    public class MeasureParamSE : MeasureParam
    {
        public string SearchEngineName { get; set; }

        public override string Serialize()
        {
            return SearchEngineName;
        }

        public override object Deserialize(string content)
        {
            SearchEngineName = content;
            return this;
        }

        public override bool Equal(MeasureParam obj)
        {
            return obj != null && obj.GetType() == GetType() && obj.MeasureType == MeasureType && obj.Serialize() == Serialize();
        }
    }



    /// <summary>
    /// Carries the checked site address and, after a check, the preview link markup written into
    /// Style. Serialized as engine|url|keyword.
    /// </summary>
    public class RankMeasureParam : MeasureParamSE
    {
        #region MeasureParamSE Members
        public string Url { get; set; }

        public string Keyword { get; set; }

        public string Style { set; get; }

        public override string Serialize()
        {
            return SearchEngineName + "|" + Url + "|" + Keyword;
        }

        public override object Deserialize(string content)
        {
            string[] s = (content ?? "").Split('|');
            SearchEngineName = s[0];
            Url = s.Length > 1 ? s[1] : null;
            Keyword = s.Length > 2 ? s[2] : null;
            return this;
        }
        #endregion
    }
}
