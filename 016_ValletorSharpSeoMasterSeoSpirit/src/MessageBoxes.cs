using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The program's standard messages.
    /// </summary>
    public static class MessageBoxes
    {
        public static void NetworkProblems(IWin32Window owner)
        {
            MessageBox.Show(owner, "网络连接异常，请稍后再试", Global.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
