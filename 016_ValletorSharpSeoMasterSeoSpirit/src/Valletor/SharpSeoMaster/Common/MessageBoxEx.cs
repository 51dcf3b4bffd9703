using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.Common
{
    public static class MessageBoxEx
    {
        public static void ShowMessage(string message)
        {
            ShowMessage(message, Global.AppTitle);
        }

        public static void ShowMessage(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
