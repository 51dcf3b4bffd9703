using System;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Asks for a site or page address, offering the entries of one recent list. On OK the address
    /// is added to that list and the list is saved.
    /// </summary>
    public class SelectRecentLinksForm : Form
    {
        private Label label1;
        private ComboBox cbSites;
        private Button btnOK;
        private Button btnCancel;
        private RecentSite recent;

        public SelectRecentLinksForm(RecentSite recent)
        {
            this.recent = recent;
            InitializeComponent();
            foreach (RecentItem item in recent.SortedItems())
            {
                cbSites.Items.Add(item.Value);
            }
            if (cbSites.Items.Count > 0)
            {
                cbSites.SelectedIndex = 0;
            }
        }

        public string SiteName
        {
            get { return cbSites.Text.Trim(); }
        }

        void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbSites = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Text = "网址：";
            // 
            // cbSites
            // 
            this.cbSites.Location = new System.Drawing.Point(60, 15);
            this.cbSites.Name = "cbSites";
            this.cbSites.Size = new System.Drawing.Size(360, 20);
            this.cbSites.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(264, 50);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(345, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // SelectRecentLinksForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 86);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbSites);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择网址";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SiteName == "")
            {
                MessageBox.Show("请输入网址。");
                return;
            }
            recent.AddSite(SiteName);
            recent.Save();
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Site picker over the recent sites of the site overview.
    /// </summary>
    public class SelectRecentSiteForm : SelectRecentLinksForm
    {
        public SelectRecentSiteForm()
            : base(RecentManager.RecentSite)
        {
            this.Text = "选择网站";
        }
    }
}
