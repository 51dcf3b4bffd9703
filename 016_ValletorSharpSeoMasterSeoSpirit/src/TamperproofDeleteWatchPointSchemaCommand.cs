using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Valletor.ValmeTro.Ctrl;
using Valletor.ValmeTro.Core;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 删除防篡改监测目标
    /// </summary>
    public class TamperproofDeleteWatchPointSchemaCommand : SchemaCommand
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
                WindowsMessageBox.Show("请先切换到防篡改监测界面。", "删除防篡改监测目标");
                return;
            }
            if (module.CheckedCount == 1)
            {
                foreach (var checkRow in module.CheckedRows.Values)
                {
                    var table = checkRow["uniqueIdxId"];
                    Guid uniqueid = new Guid(Convert.ToString(table).Trim());
                    if (WindowsMessageBox.Show("确认删除防篡改监测目标吗？", "防篡改监测目标", MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Warning) == DialogResult.Yes)
                    {

                        monitor.WatchTable.DeleteUniqueValue(uniqueid);
                        monitor.Save();
                        WindowsMessageBox.Show("删除成功！", "防篡改监测目标");
                    }

                }

            }
            else
            {
                WindowsMessageBox.Show("请选中其中一个要删除的防篡改监控目标。", "防篡改监测目标");
                return;
            }


        }

        public override string Schema
        {
            get { return ""; }
        }
    }
}
