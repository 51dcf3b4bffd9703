using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Backlinks of the site on the param's engine; the report links to the engine's query.
    /// </summary>
    public partial class LinkMeasureItem : MeasureItem
    {
        protected override MeasureValue GetMeasureImpl()
        {
            MeasureValue mv = new MeasureValue();
            mv.Value = QueryLink.GetLinkCount(Param.Site.Host);
            // A result page without the count ("-") is no value.
            if (mv.Value == Valletor.SharpSeoMaster.Core.AbstractQueryEngine.INFO_NOMATCH_RESULT)
            {
                mv.Status = MeasureStatus.失败;
            }
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return "<a href=\"" + QueryLink.GetQueryLinkUrl(Param.Site.Host) + "\" target=\"_blank\">" + mv.Value + "</a>";
        }

        public override string Description
        {
            get { return QueryLink.SearchEngineName + "反向链接"; }
        }
    }
}
