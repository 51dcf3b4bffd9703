/*
 * Menu command that asks the collector workspace view control, reached through the pad's static
 * Instance, to get the recommended file hash.
 */
using ICSharpCode.Core;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32;
using Valletor.ValmeTro;

namespace Valletor.ValmeTro.SmartCollector {
    public class GetRecommendFileHashCommand : AbstractMenuCommand {
        public override void Run() {
            CollectorWorkspaceViewPad.Instance.WorkspaceViewControl.GetRecommendFileHash();
        }
    }
}
