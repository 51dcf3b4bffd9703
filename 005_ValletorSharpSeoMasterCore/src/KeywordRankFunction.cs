/*
 * Registers an SEO-category navigator-bar function that opens keyword-rank content for a recent
 * keyword item, which comes either from the constructor or from a selection dialog.
 */
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;
namespace Valletor.SharpSeoMaster.Core
{
    public class KeywordRankFunction : FunctionItem
    {
        /// <summary>
        /// When this is null, Do shows the keyword picker; otherwise the stored item is opened
        /// directly.
        /// </summary>
        public RecentKeywordRankItem Keyword;
        public KeywordRankFunction()
        {

        }
        public KeywordRankFunction(RecentKeywordRankItem keyword)
        {
            Keyword = keyword;
        }
        public override string Name
        {
            get { return "关键字排名"; }
        }

        public override string Category
        {
            get { return "SEO"; }
        }

        public override void Do()
        {
            if (Keyword == null)
            {
                // Unlike the link-based functions, this picker takes no list argument, and only an
                // OK result opens content.
                SelectRecentKeywordForm form = new SelectRecentKeywordForm();
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ContentService.Open(new SeoKeywordRankContent(form.Keyword));
                }
            }
            else
            {
                ContentService.Open(new SeoKeywordRankContent(Keyword));
            }
        }
    }  
}
