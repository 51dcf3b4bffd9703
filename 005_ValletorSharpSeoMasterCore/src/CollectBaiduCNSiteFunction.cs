/*
 * Registers a tools-category navigator-bar function whose action shows the Baidu collection form
 * as a modal dialog.
 */
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;
using System.Windows.Forms;
namespace Valletor.SharpSeoMaster.Core
{
    public class CollectBaiduCNSiteFunction : FunctionItem
    {
        public CollectBaiduCNSiteFunction()
        {
        }

        public override string Name
        {
            get { return "收集域名信息(Baidu)"; }
        }

        public override string Category
        {
            get { return "工具"; }
        }

        public override void Do()
        {
            BaiduCollectForm form = new BaiduCollectForm();
            // ShowDialog blocks the caller until the form closes, and the dialog result is
            // ignored.
            form.ShowDialog();
        }
    }
}
