using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// This measure item returns no value, an empty HTML string and an empty description.
    /// </summary>
    public class LinkMeasureItem : MeasureItem
    {
        protected override MeasureValue GetMeasureImpl()
        {
            return null;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return "";
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
