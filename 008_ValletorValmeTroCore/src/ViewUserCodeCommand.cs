/*
 * Menu command that shows the machine code from UserAuth.GetCpuID in an input box so it can be
 * copied. It appends the agent code after a bar when agent info exists.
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
    public class ViewUserCodeCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            string cpu = UserAuth.GetCpuID();
            if (AgentInfo.Instance != null)
            {
                // Example: machine code "9F3A" and agent code "A01" are shown as "9F3A|A01".
                cpu = cpu + "|" + AgentInfo.Instance.AgentCode;
            }
            string tag = MessageService.ShowInputBox("查看用户编码", "编码：",cpu);
            
        }
    }
}
