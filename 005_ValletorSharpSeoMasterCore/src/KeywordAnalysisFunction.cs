/*
 * Registers an SEO-category navigator-bar function that opens keyword-analysis content for a page
 * address, either the one given at construction or one picked from a recent-links dialog.
 */
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;
namespace Valletor.SharpSeoMaster.Core
{
    public class KeywordAnalysisFunction : FunctionItem
    {

        /// <summary>
        /// When this is null, Do asks the user to pick an address instead of using a preset one.
        /// </summary>
        public string Url;

        public KeywordAnalysisFunction()
        {

        }
        public KeywordAnalysisFunction(string url)
        {
            Url = url;
        }

        public override string Name
        {
            get { return "网页综合分析"; }
        }

        public override string Category
        {
            get { return "SEO"; }
        }

        public override void Do()
        {
            // The picker is fed from the recent keyword-analysis links, and content opens only
            // when the dialog returns OK; cancelling does nothing.
            if (Url == null)
            {
                SelectRecentLinksForm form = new SelectRecentLinksForm(RecentManager.RecentKeywordAnalysisLinks);
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ContentService.Open(new SeoKeywordAnalysisContent(form.SiteName));
                }
            }
            else
            {
                ContentService.Open(new SeoKeywordAnalysisContent(Url));
            }
        }
    }

}
