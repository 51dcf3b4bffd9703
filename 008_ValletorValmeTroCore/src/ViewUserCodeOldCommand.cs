/*
 * Menu command that shows the CPU-plus-C:-volume code from UserAuth.GetCpuID_old in an input box,
 * with no agent code appended.
 */
using Microsoft.Win32;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Commands;
using ICSharpCode.SharpDevelop.Project.Dialogs;
using ICSharpCode.SharpDevelop.Dom;
using Valletor.ValmeTro.Core;
using System.Windows.Forms;
namespace Valletor.ValmeTro.Core
{
    public class ViewUserCodeOldCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // This throws if both hardware values come back empty.
            string cpu = UserAuth.GetCpuID_old();
            string tag = MessageService.ShowInputBox("查看用户编码", "编码：",cpu);
        }
    }
}
