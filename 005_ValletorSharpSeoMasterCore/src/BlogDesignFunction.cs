/*
 * Registers a navigator-bar function in the tools category under a fixed display name; its action
 * is empty, so selecting it has no effect.
 */
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.Core
{
    public class BlogDesignFunction : FunctionItem
    {
        public BlogDesignFunction()
        {
        }

        public override string Name
        {
            get { return "设计"; }
        }

        public override string Category
        {
            get { return "工具"; }
        }

        /// <summary>
        /// The body is empty, so calling Do returns at once without opening any form or content.
        /// </summary>
        public override void Do()
        {

        }
    }


}
