/*
 * Two menu commands that act on the keyword-rank view control that owns them: one refreshes its
 * statistics, the other starts a new keyword. Each checks the owner's type first and does nothing
 * when the owner is another object or null.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Gui.Pads;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.Core
{
    public class SeoKeywordRankRefreshCommand : AbstractMenuCommand
    {

        public override void Run()
        {
            if (Owner is SeoKeywordRankViewControl)
            {
                SeoKeywordRankViewControl c = Owner as SeoKeywordRankViewControl;
                c.RefreshStat();
            }
        }
    }

    public class SeoNewKeywordRankCommand : AbstractMenuCommand
    {

        public override void Run()
        {
            if (Owner is SeoKeywordRankViewControl)
            {
                SeoKeywordRankViewControl c = Owner as SeoKeywordRankViewControl;
                c.NewKeyword();
            }
        }
    }
}
