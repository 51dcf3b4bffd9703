using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Asks the name of a new domain group and adds it to the domain manager.
    /// </summary>
    public class frmAddDomainGroup : DotNetMagicForm
    {
        private readonly TextBox txtName = new TextBox();

        public frmAddDomainGroup()
        {
            Text = "添加域名组";
            ClientSize = new System.Drawing.Size(300, 70);
            txtName.SetBounds(10, 10, 280, 20);
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.SetBounds(215, 40, 75, 23);
            btnOK.Click += delegate
            {
                if (txtName.Text.Trim().Length == 0)
                {
                    return;
                }
                DomainGroup = new DomainGroup();
                DomainGroup.Name = txtName.Text.Trim();
                DomainManager.Instance.Groups.Add(DomainGroup);
                DomainManager.Instance.Save();
                DialogResult = DialogResult.OK;
            };
            Controls.Add(txtName);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        public DomainGroup DomainGroup { get; private set; }
    }
}
