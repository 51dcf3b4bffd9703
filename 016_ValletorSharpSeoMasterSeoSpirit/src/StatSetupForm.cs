using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The web-stat account of a site: its kind, user name, password and the stat's site id.
    /// </summary>
    public class StatSetupForm : DotNetMagicForm
    {
        private readonly ComboBox cbType = new ComboBox();
        private readonly TextBox txtUser = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly TextBox txtSiteId = new TextBox();

        public StatSetupForm()
        {
            Text = "流量统计设置";
            ClientSize = new System.Drawing.Size(320, 160);
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbType.Items.AddRange(new object[] { StatType.量子恒道, StatType.CNZZ, StatType.Baidu, StatType.Google });
            cbType.SelectedIndex = 0;
            txtPassword.UseSystemPasswordChar = true;
            Control[] inputs = { cbType, txtUser, txtPassword, txtSiteId };
            string[] captions = { "统计类型", "用户名", "密码", "统计站点ID" };
            for (int i = 0; i < inputs.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.SetBounds(12, 14 + i * 28, 80, 20);
                inputs[i].SetBounds(96, 12 + i * 28, 212, 20);
                Controls.Add(label);
                Controls.Add(inputs[i]);
            }
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(233, 126, 75, 24);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        public StatType StatType
        {
            get { return (StatType)cbType.SelectedItem; }
        }

        public string Username
        {
            get { return txtUser.Text.Trim(); }
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }

        public string StatSiteID
        {
            get { return txtSiteId.Text.Trim(); }
        }
    }
}
