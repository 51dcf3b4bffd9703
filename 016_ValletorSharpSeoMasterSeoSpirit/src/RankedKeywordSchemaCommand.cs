/*
 * With no current site, Run does nothing. Otherwise it lists every stored "网站关键字排名" measure for
 * the current host in a message box, or shows a placeholder text when none has a value.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class RankedKeywordSchemaCommand : SchemaCommand
    {
        public override void Run(System.Uri url, UIContext context)
        {
            // The keywords the current site ranks for, with their last rank.
            if (context.Current == null)
            {
                return;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (Valletor.ValmeTro.Measure.MeasureItem mi in context.MainForm.StatForm.MeasureManager.MeasureItemList)
            {
                // Items without a MeasureValue are skipped, so only measured keywords appear.
                if (mi.Host == context.Current.Host && mi.Name == "网站关键字排名" && mi.MeasureValue != null)
                {
                    // One line per keyword: the serialized Param, a full-width colon, then the
                    // value.
                    sb.AppendLine(mi.Param.Serialize() + "：" + mi.MeasureValue.Value);
                }
            }
            System.Windows.Forms.MessageBox.Show(sb.Length == 0 ? "还没有关键词排名数据" : sb.ToString(), "已排名关键词");
        }

        public override string Schema
        {
            get
            {
                return "rankedkeyword";
            }
        }
    }
}
