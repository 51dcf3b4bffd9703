/*
 * With no current site, Run does nothing. Otherwise it shows in a message box the value of the
 * measure named "网站关键词" for the current host, or a placeholder text when that measure or its value
 * is missing.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class PageKeywordSchemaCommand : SchemaCommand
    {
        public override void Run(System.Uri url, UIContext context)
        {
            // The keywords the current site's homepage names.
            if (context.Current == null)
            {
                return;
            }
            // Find returns the first matching item only, so one value is shown even if several
            // match.
            Valletor.ValmeTro.Measure.MeasureItem mi = context.MainForm.StatForm.MeasureManager.MeasureItemList.Find(m => m.Host == context.Current.Host && m.Name == "网站关键词");
            System.Windows.Forms.MessageBox.Show(mi == null || mi.MeasureValue == null ? "还没有网站关键词数据" : mi.MeasureValue.Value, "网页关键词");
        }

        public override string Schema
        {
            get
            {
                return "pagekeyword";
            }
        }
    }
}
