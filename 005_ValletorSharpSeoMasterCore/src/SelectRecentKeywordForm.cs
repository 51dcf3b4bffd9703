using System;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Asks for a site, a keyword and the search engines to query, or takes them from a recent
    /// keyword query. Keyword holds the choice once the dialog returns OK.
    /// </summary>
    public class SelectRecentKeywordForm : Form
    {
        /// <summary>
        /// The engine names the keyword rank view looks for in QueryEngines.
        /// </summary>
        public static readonly string[] EngineNames = new string[] { "百度", "Google", "搜狗", "搜搜", "雅虎", "有道" };

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private ComboBox cbSite;
        private TextBox txtKeyword;
        private CheckedListBox clbEngines;
        private ListBox lbRecent;
        private Button btnOK;
        private Button btnCancel;
        private RecentKeywordRankItem keyword;

        public SelectRecentKeywordForm()
        {
            InitializeComponent();
            foreach (string name in EngineNames)
            {
                clbEngines.Items.Add(name, true);
            }
            foreach (RecentItem item in RecentManager.RecentSite.SortedItems())
            {
                cbSite.Items.Add(item.Value);
            }
            foreach (RecentKeywordRankItem item in RecentManager.RecentKeywordRank.SortedItems())
            {
                lbRecent.Items.Add(item);
            }
        }

        public RecentKeywordRankItem Keyword
        {
            get { return keyword; }
        }

        void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSite = new System.Windows.Forms.ComboBox();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.clbEngines = new System.Windows.Forms.CheckedListBox();
            this.lbRecent = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Text = "网站：";
            // 
            // cbSite
            // 
            this.cbSite.Location = new System.Drawing.Point(70, 15);
            this.cbSite.Name = "cbSite";
            this.cbSite.Size = new System.Drawing.Size(300, 20);
            this.cbSite.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Text = "关键词：";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(70, 45);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(300, 21);
            this.txtKeyword.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 78);
            this.label3.Text = "搜索引擎：";
            // 
            // clbEngines
            // 
            this.clbEngines.CheckOnClick = true;
            this.clbEngines.Location = new System.Drawing.Point(70, 75);
            this.clbEngines.MultiColumn = true;
            this.clbEngines.Name = "clbEngines";
            this.clbEngines.Size = new System.Drawing.Size(300, 36);
            this.clbEngines.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 122);
            this.label4.Text = "最近查询：";
            // 
            // lbRecent
            // 
            this.lbRecent.HorizontalScrollbar = true;
            this.lbRecent.Location = new System.Drawing.Point(12, 140);
            this.lbRecent.Name = "lbRecent";
            this.lbRecent.Size = new System.Drawing.Size(440, 124);
            this.lbRecent.TabIndex = 3;
            this.lbRecent.SelectedIndexChanged += new System.EventHandler(this.lbRecent_SelectedIndexChanged);
            this.lbRecent.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(296, 275);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(377, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            // 
            // SelectRecentKeywordForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 310);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbSite);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.clbEngines);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbRecent);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关键字排名查询";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Picking a recent query fills the fields, which can still be changed before OK.
        /// </summary>
        private void lbRecent_SelectedIndexChanged(object sender, EventArgs e)
        {
            RecentKeywordRankItem item = lbRecent.SelectedItem as RecentKeywordRankItem;
            if (item == null)
            {
                return;
            }
            cbSite.Text = item.Site;
            txtKeyword.Text = item.Keyword;
            for (int i = 0; i < clbEngines.Items.Count; i++)
            {
                clbEngines.SetItemChecked(i, item.QueryEngines.Contains(clbEngines.Items[i].ToString()));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbSite.Text.Trim() == "" || txtKeyword.Text.Trim() == "" || clbEngines.CheckedItems.Count == 0)
            {
                MessageBox.Show("请输入网站、关键词并选择搜索引擎。");
                return;
            }
            keyword = new RecentKeywordRankItem();
            keyword.Site = cbSite.Text.Trim();
            keyword.Keyword = txtKeyword.Text.Trim();
            foreach (object name in clbEngines.CheckedItems)
            {
                keyword.QueryEngines.Add(name.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
