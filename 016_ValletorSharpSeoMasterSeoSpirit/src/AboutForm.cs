using System.Diagnostics;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Name and version of the program, with a link to its homepage.
    /// </summary>
    public class AboutForm : DotNetMagicForm
    {
        public AboutForm()
        {
            Text = "关于 " + Valletor.SharpSeoMaster.Core.Constant.UiTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 110);
            Label lblName = new Label();
            lblName.Text = Valletor.SharpSeoMaster.Core.Constant.UiTitle + " " + Application.ProductVersion;
            lblName.SetBounds(12, 12, 276, 20);
            LinkLabel lnkHome = new LinkLabel();
            lnkHome.Text = "http://back.product.example/";
            lnkHome.SetBounds(12, 40, 276, 20);
            lnkHome.LinkClicked += delegate { Process.Start(lnkHome.Text); };
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(213, 75, 75, 23);
            Controls.Add(lblName);
            Controls.Add(lnkHome);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }
}
