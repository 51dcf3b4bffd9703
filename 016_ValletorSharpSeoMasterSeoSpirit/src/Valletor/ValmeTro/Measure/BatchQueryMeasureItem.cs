namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// A batch query run through the engine: its value is the number of entries it holds;
    /// the main window acts on its BatchQueryResult when it is done.
    /// </summary>
    public class BatchQueryMeasureItem : MeasureItem
    {
        public override string Description
        {
            get { return Name; }
        }

        public override bool NeedPersistence
        {
            get { return false; }
        }

        protected override MeasureValue GetMeasureImpl()
        {
            MeasureValue mv = new MeasureValue();
            mv.Value = ((BatchQueryResult)BatchQueryResult).TemplateResults.Count.ToString();
            return mv;
        }

        public override string GetMeasureValueHtml(MeasureValue mv)
        {
            return System.Web.HttpUtility.HtmlEncode(mv.Value);
        }
    }
}
