/*
 * Menu command that asks for a license code, prefilled with the stored one, and saves the entry
 * through LicenseTag. It creates the first cached record if none exists.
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
    public class ImportLicenseTagCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            string defaultTag = "";
            // The prompt starts empty when no tag has been saved yet.
            if (LicenseTag.DefaultTag != null)
            {
                defaultTag = LicenseTag.DefaultTag.Tag;
            }
            string tag = MessageService.ShowInputBox("导入授权码","授权码：",defaultTag);
            // A null result from the input box leaves the stored tag unchanged. Any other text,
            // including an empty one, is saved.
            if(tag!=null)
            {
                // With no record yet a new one is created; otherwise the first cached record is
                // overwritten.
                if (LicenseTag.DefaultTag == null)
                {
                    LicenseTag lt = new LicenseTag();
                    lt.Tag = tag;
                    lt.Save();
                }
                else
                {
					LicenseTag.DefaultTag.Tag = tag;
                    LicenseTag.DefaultTag.Save();
                }
            }
        }
    }
}
