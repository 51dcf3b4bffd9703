/*
 * Brings a workbench pad forward by looking up the pad descriptor registered for the runtime type
 * of the given pad instance.
 */
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
namespace Valletor.ValmeTro.Core
{
    public static class PadService
    {
        /// <summary>
        /// 显示工具栏。
        /// </summary>
        /// <param name="pad"></param>
        public static void ShowPad(AbstractPadContent pad)
        {
            PadDescriptor padDescriptor = WorkbenchSingleton.Workbench.GetPad(pad.GetType());
            // Nothing happens when GetPad returns null for that type.
            if (padDescriptor != null)
            {
                WorkbenchSingleton.Workbench.ShowPad(padDescriptor);
            }
        }
    }
}
