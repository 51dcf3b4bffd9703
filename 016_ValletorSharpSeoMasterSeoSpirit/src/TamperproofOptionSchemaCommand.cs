using System;
using System.Windows.Forms;

using Valletor.ValmeTro.Ctrl;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Dialog;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 防篡改选项命令
    /// </summary>
    public class TamperproofOptionSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            var monitor = Target.GetTarget <TamperproofMonitor>();
            if (url == null && context == null)
            {
                return;
            }

            ListModule module = WorkArea.Instance.CurrentModule as ListModule;
            if (module == null)
            {
                WindowsMessageBox.Show("请先切换到防篡改监测界面。", "防篡改选项");
                return;
            }

            TamperproofOptionDialog dialog = new TamperproofOptionDialog();

            dialog.ShowDialog();

        }

        public override string Schema
        {
            get { return ""; }
        }
    }
}
