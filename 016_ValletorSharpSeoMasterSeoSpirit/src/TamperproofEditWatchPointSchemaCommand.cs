using System;
using System.Windows.Forms;

using Valletor.ValmeTro.Ctrl;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Dialog;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 编辑防篡改监测目标。
    /// </summary>
    public class TamperproofEditWatchPointSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            var monitor = Target.GetTarget <TamperproofMonitor>();
            if (url == null && context == null)
            {
                return;
            }

            TamperproofTableModule module = WorkArea.Instance.CurrentModule as TamperproofTableModule;
            if (module == null)
            {
                WindowsMessageBox.Show("请先切换到防篡改监测界面。", "编辑防篡改监测目标");
                return;
            }


            if (module.CheckedCount > 0)
            {

                EditTamperproofWatchPointDialog dialog = new EditTamperproofWatchPointDialog();
                dialog.Module = module;
                dialog.ShowDialog();
            }
            else
            {
                WindowsMessageBox.Show("请选中要编辑的防篡改监控目标。", "编辑防篡改监测目标");
                return;
            }



        }

        public override string Schema
        {
            get { return ""; }
        }
    }
}
