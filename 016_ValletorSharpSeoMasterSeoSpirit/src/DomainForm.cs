using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 域名批量管理器 window: the domain manager's groups and domains with their IP, homepage
    /// title and expiry date; domains are added in batches (BatchAddDomainInfoForm).
    /// </summary>
    public class DomainForm : DotNetMagicForm
    {
        private readonly ListView lvDomains = new ListView();

        public DomainForm(StatForm statForm)
        {
            Text = "域名批量管理器";
            ClientSize = new System.Drawing.Size(560, 400);
            Button btnAdd = new Button();
            btnAdd.Text = "批量添加";
            btnAdd.SetBounds(8, 8, 90, 24);
            btnAdd.Click += delegate { AddDomains(); };
            lvDomains.SetBounds(8, 40, 544, 352);
            lvDomains.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvDomains.View = View.Details;
            lvDomains.FullRowSelect = true;
            foreach (string column in new string[] { "域名组", "域名", "IP", "标题", "到期日期" })
            {
                lvDomains.Columns.Add(column, 108);
            }
            Controls.Add(btnAdd);
            Controls.Add(lvDomains);
            ShowDomains();
        }

        public void AddDomains()
        {
            BatchAddDomainInfoForm f = new BatchAddDomainInfoForm();
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                DomainManager.Instance.Save();
                ShowDomains();
            }
        }

        private void ShowDomains()
        {
            lvDomains.Items.Clear();
            foreach (DomainGroup group in DomainManager.Instance.Groups)
            {
                foreach (DomainInfo d in group.domains)
                {
                    lvDomains.Items.Add(new ListViewItem(new string[] { group.Name, d.Domain, d.IP, d.Title, d.Expiredate.ToShortDateString() }));
                }
            }
        }
    }
}
