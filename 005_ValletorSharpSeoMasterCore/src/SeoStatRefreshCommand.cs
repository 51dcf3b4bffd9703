/*
 * Menu command that refreshes SEO statistics when its owner is a SeoStatViewControl; with any
 * other owner, Run does nothing.
 */
namespace Valletor.SharpSeoMaster.Core
{
    using ICSharpCode.Core;
    public class SeoStatRefreshCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            if (this.Owner is SeoStatViewControl)
            {
                var c = this.Owner as SeoStatViewControl;
                c.RefreshStat();
            }
        }
    }
}
