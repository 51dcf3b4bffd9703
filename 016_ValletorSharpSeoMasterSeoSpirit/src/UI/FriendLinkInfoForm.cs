using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit.UI
{
    /// <summary>
    /// Edits the name and address of one friend link.
    /// </summary>
    public class FriendLinkInfoForm : DotNetMagicForm
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtUrl = new TextBox();

        private FriendLinkInfoForm(string name, string url)
        {
            Text = "编辑友情链接";
            ClientSize = new System.Drawing.Size(320, 100);
            Label lblName = new Label();
            lblName.Text = "名称";
            lblName.SetBounds(12, 14, 50, 20);
            txtName.SetBounds(70, 12, 238, 20);
            txtName.Text = name;
            Label lblUrl = new Label();
            lblUrl.Text = "网址";
            lblUrl.SetBounds(12, 42, 50, 20);
            txtUrl.SetBounds(70, 40, 238, 20);
            txtUrl.Text = url;
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(233, 68, 75, 24);
            Controls.AddRange(new Control[] { lblName, txtName, lblUrl, txtUrl, btnOK });
            AcceptButton = btnOK;
        }

        public static void Run(UIContext context, string url, FriendLinkData data)
        {
            using (FriendLinkInfoForm form = new FriendLinkInfoForm(data.SelectedItem.Name, url))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    data.Update(url, form.txtName.Text.Trim(), form.txtUrl.Text.Trim());
                    context.CompletedEvent("已修改友情链接 " + form.txtUrl.Text.Trim());
                }
            }
        }
    }
}
