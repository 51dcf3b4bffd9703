using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class TodaySearchedKeywordSchemaCommand : SchemaCommand
    {
        /// <summary>
        /// Opens the current site's keywords searched today; those the user checks become the
        /// site's keywords, with their measures.
        /// </summary>
        public override void Run(System.Uri url, UIContext context)
        {
            if (context.Current == null)
                return;
            if (new TodaySearchedKeywordsForm(context.Current, context.Current.Host).ShowDialog(context.MainForm) != DialogResult.OK)
                return;
            context.MainForm.StatForm.SiteManager.Save();
            context.MainForm.StatForm.DataPreparer.AddSiteMeasures(context.Current);
            context.ReLoad();
        }

        public override string Schema
        {
            get
            {
                return "todaysearchedkeyword";   
            }
        }
    }
}
