using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Tells a user who is no VIP member what membership gives.
    /// </summary>
    public class VIPForm : DotNetMagicForm
    {
        public VIPForm()
        {
            Text = "VIP会员";
            ClientSize = new System.Drawing.Size(300, 80);
            Label lblInfo = new Label();
            lblInfo.Text = "您还不是VIP会员。VIP会员可使用批量查询与综合查询。";
            lblInfo.Dock = DockStyle.Fill;
            Controls.Add(lblInfo);
        }
    }
}
