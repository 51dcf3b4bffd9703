using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Valletor.ValmeTro.Ctrl;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Dialog;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 查看非法防篡改目标命令
    /// </summary>
    public class TamperproofViewIllegalWatchPointSchemaCommand : SchemaCommand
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
                WindowsMessageBox.Show("请先切换到防篡改监测界面。", "查看非法防篡改目标");
                return;
            }
            if (module.CheckedCount == 1)
            {
                foreach (var checkRow in module.CheckedRows.Values)
                {
                    var cell = checkRow["uniqueIdxId"];
                    Guid uniqueid = new Guid(Convert.ToString(cell).Trim());
                    DataRow row = monitor.WatchTable.GetRowByUniqueValue(uniqueid);
                    if (row.GetString("Tamperproof_Status") == "监控异常")
                    {
                        TamperproofIllegalTarget target = (TamperproofIllegalTarget)row.GetObject("Tamperproof_Illegal_Target");
                    }
                    else
                    {
                        WindowsMessageBox.Show("该监测目标尚未被监测到丝毫异常情况，请稍后重试！");
                    }
                }

            }
            else
            {
                WindowsMessageBox.Show("请选中其中一个防篡改监测目标查看！", "查看非法防篡改目标");
                return;
            }
        }

        public override string Schema
        {
            get { return ""; }
        }
    }
}
