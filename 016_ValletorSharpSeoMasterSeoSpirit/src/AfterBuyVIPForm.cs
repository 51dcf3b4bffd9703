using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Shows a VIP member the end of the membership.
    /// </summary>
    public class AfterBuyVIPForm : DotNetMagicForm
    {
        public AfterBuyVIPForm()
        {
            Text = "VIP会员";
            ClientSize = new System.Drawing.Size(300, 80);
            Label lblInfo = new Label();
            lblInfo.Text = "VIP会员到期：" + Settings.Default.Overtime.ToShortDateString();
            lblInfo.Dock = DockStyle.Fill;
            Controls.Add(lblInfo);
        }
    }
}
