using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Adds a friend link (name and address) to the current site.
    /// </summary>
    public class FriendLinkManagerForm : DotNetMagicForm
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtUrl = new TextBox();

        private FriendLinkManagerForm()
        {
            Text = "添加友情链接";
            ClientSize = new System.Drawing.Size(320, 100);
            Label lblName = new Label();
            lblName.Text = "名称";
            lblName.SetBounds(12, 14, 50, 20);
            txtName.SetBounds(70, 12, 238, 20);
            Label lblUrl = new Label();
            lblUrl.Text = "网址";
            lblUrl.SetBounds(12, 42, 50, 20);
            txtUrl.SetBounds(70, 40, 238, 20);
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(233, 68, 75, 24);
            Controls.AddRange(new Control[] { lblName, txtName, lblUrl, txtUrl, btnOK });
            AcceptButton = btnOK;
        }

        public static void Run(UIContext context, FriendLinkResult result)
        {
            if (context.Current == null)
            {
                result.ResultResponseCallback("请选择一个站点");
                return;
            }
            using (FriendLinkManagerForm form = new FriendLinkManagerForm())
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                FriendLinkData data = context.FriendLinkData;
                if (!data.Add(form.txtUrl.Text))
                {
                    result.ResultResponseCallback("该友情链接已存在或为空");
                    return;
                }
                data.Update(form.txtUrl.Text.Trim(), form.txtName.Text.Trim().Length == 0 ? form.txtUrl.Text.Trim() : form.txtName.Text.Trim(), form.txtUrl.Text.Trim());
                result.ResultResponseCallback("已添加友情链接 " + form.txtUrl.Text.Trim());
            }
        }
    }
}
