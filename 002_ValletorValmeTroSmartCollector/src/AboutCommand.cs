/*
 * Menu command that shows a message box with the about text, which StringParser resolves from a
 * resource key.
 */
using ICSharpCode.Core;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32;
using Valletor.ValmeTro;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.ValmeTro.SmartCollector {
    public class AboutCommand : AbstractMenuCommand {
        public override void Run() {
            MessageBox.Show(StringParser.Parse("${res:Valletor.ValmeTro.SmartCollector.About}"));
        }
    }
}
