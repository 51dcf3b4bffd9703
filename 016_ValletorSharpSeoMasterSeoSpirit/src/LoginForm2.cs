using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Online;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Logs this machine on to the online licence service and shows the answer.
    /// </summary>
    public class LoginForm2 : DotNetMagicForm
    {
        public LoginForm2()
        {
            Text = "登录";
            ClientSize = new System.Drawing.Size(300, 80);
            Label lblInfo = new Label();
            lblInfo.Dock = DockStyle.Fill;
            Button btnLogin = new Button();
            btnLogin.Text = "登录";
            btnLogin.Dock = DockStyle.Bottom;
            btnLogin.Click += delegate
            {
                lblInfo.Text = RemoteProxy.Connect() == OnlineState.在线 ? "登录成功" : "登录失败：服务器拒绝";
            };
            Controls.Add(lblInfo);
            Controls.Add(btnLogin);
        }
    }
}
