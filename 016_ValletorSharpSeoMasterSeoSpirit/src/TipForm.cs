using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A short notice over a window.
    /// </summary>
    public static class TipForm
    {
        public static void ShowTipForm(IWin32Window owner, string tip)
        {
            MessageBox.Show(owner, tip, Global.AppTitle);
        }
    }
}
