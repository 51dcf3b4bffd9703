/*
 * Shows a dialog that lists the stored keywords for a chosen site and lets the user check some of
 * them into a comma-joined text box. The constructor builds the toolbar, and its last step fills
 * the domain combo box and sets canGetKeywords. The query button then reads the per-domain file
 * through GetSiteKeywords and fills lvKeyword. Item checks and the select-all box both end in
 * ProcessKeywords, while the shared checkingAll flag stops each handler from reacting to changes
 * the other makes in code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Valletor.ValmeTro.HtmlDataSource;
using Valletor.ValmeTro.HtmlDataSource.SiteKeywords;
using Valletor.ValmeTro.Measure;
using Crownwood.DotNetMagic.Controls;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Description of FormSiteKeywords.
    /// </summary>
    public partial class SiteKeywordsFrom : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Set by BindDomains: false when the domain list is empty, true once the combo box has
        /// entries; btnQuery_Click returns early while it is false.
        /// </summary>
        private bool canGetKeywords;
        /// <summary>
        /// True while check states are being changed in code, so the check handlers skip their
        /// own reactions.
        /// </summary>
        private bool checkingAll;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripItem filterItem;
        private System.Windows.Forms.ToolStripLabel lblKeyword;
        private System.Windows.Forms.ToolStripComboBox txtDomain;
        private System.Windows.Forms.ToolStripButton btnQuery;
        
        public SiteKeywordsFrom()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            this.BuildToolbar();
        }

        /// <summary>
        /// Copies the domain list into the combo box and selects the first entry. On an empty list
        /// it shows an information box and returns before touching the combo box, leaving
        /// canGetKeywords false.
        /// </summary>
        void BindDomains()
        {
            var list = new List<DomainTo>(DomainList.Get());
            if (list.Count == 0)
            {
                canGetKeywords = false;
                MessageBox.Show("站点列表为空,您可以到【站点管理】添加！", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (var item in list)
            {
                txtDomain.Items.Add(item.Domain);
            }

            // Index 0 exists because the empty case returned above; without a selection
            // SelectedItem stays null and the query returns early.
            txtDomain.SelectedIndex = 0;

            canGetKeywords = true;
        }

        /// <summary>
        /// Reads the file named after the domain under the application's base directory, one
        /// keyword per line, and a missing file gives an empty list. Lines are trimmed, blanks
        /// dropped and repeats kept once in first-seen order, so the lines " seo", "seo" and ""
        /// yield just "seo". It also reveals linkLabel1 when anything was found, and nothing here
        /// hides it again.
        /// </summary>
        List<string> GetSiteKeywords(string domain)
        {
            string fname = AppDomain.CurrentDomain.BaseDirectory + @"user_database\sitekeywords\" + domain + ".txt";
            var klist = new List<string>();
            if (System.IO.File.Exists(fname))
            {
                klist.AddRange(System.IO.File.ReadAllLines(fname));
            }

            var siteKeywords = new List<string>();
            foreach (string item in klist)
            {
                string raw = item.Trim();
                if (!string.IsNullOrEmpty(raw) && !siteKeywords.Contains(raw))
                {
                    siteKeywords.Add(raw);
                }
            }
            if (siteKeywords.Count > 0) linkLabel1.Visible = true;
            
            return siteKeywords;
        }
        
        /// <summary>
        /// Opens the menu only on a right-button release with a selection; the click point is
        /// converted from list coordinates to screen and then to this form's client coordinates
        /// before being passed with the form.
        /// </summary>
        void lvKeyword_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (lvKeyword.SelectedItems.Count > 0)
                {
                    new AlgorithmKeywordMenu().Show(this, "",
                                                    PointToClient(lvKeyword.PointToScreen(e.Location)));
                }
            }
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so CheckedItems still holds the old set;
        /// the text is rebuilt after the change is applied. Once more than one item was already
        /// checked, it clears the select-all box without unchecking the items.
        /// </summary>
        void lvKeyword_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Ignores check changes made by cbSelectAll_CheckedChanged, which would otherwise each
            // clear the select-all box and queue a rebuild.
            if (checkingAll) return;
            if (lvKeyword.CheckedItems.Count > 1)
            {
                checkingAll = true;
                cbSelectAll.Checked = false;
                checkingAll = false;
            }
            // BeginInvoke posts the rebuild to the form's message queue, so it runs after this
            // handler returns and the list has committed the new state.
            BeginInvoke(new MethodInvoker(ProcessKeywords));
        }

        /// <summary>
        /// Joins the distinct texts of the checked items with commas in list order, so checked "a",
        /// "b", "a" give "a,b"; with nothing checked the box becomes empty.
        /// </summary>
        void ProcessKeywords()
        {
            var words = new List<String>();
            for (int i = 0; i < lvKeyword.CheckedItems.Count; i++)
            {
                ListViewItem item = lvKeyword.CheckedItems[i];
                if (!words.Contains(item.Text))
                {
                    words.Add(item.Text);
                }
            }

            this.txtKeywords.Text = string.Join(",", words.ToArray());
        }

        /// <summary>
        /// checkingAll stays raised for the whole loop, so each item's ItemCheck returns at once
        /// and queues no rebuild; the checked path calls ProcessKeywords directly instead.
        /// </summary>
        void cbSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkingAll) return;
            checkingAll = true;
            var cb = (CheckBox)sender;
            if (cb.Checked)
            {
                if (lvKeyword.Items.Count > 1)
                {
                    for (int i = 0; i < lvKeyword.Items.Count; i++)
                    {
                        ListViewItem item = lvKeyword.Items[i];
                        item.Checked = true;
                    }
                }
                ProcessKeywords();
            }
            else
            {
                for (int i = 0; i < lvKeyword.Items.Count; i++)
                {
                    ListViewItem item = lvKeyword.Items[i];
                    item.Checked = false;
                }
            }
            checkingAll = false;

        }

        /// <summary>
        /// Builds the toolbar in code, attaches it as this form's ToolBar and finishes with
        /// BindDomains, so the combo box exists before domains are added to it; items appear in the
        /// order added.
        /// </summary>
        void BuildToolbar()
        {
            toolStrip = new System.Windows.Forms.ToolStrip();
            filterItem = new System.Windows.Forms.ToolStripLabel();
            lblKeyword = new System.Windows.Forms.ToolStripLabel();
            txtDomain = new System.Windows.Forms.ToolStripComboBox();
            btnQuery = new System.Windows.Forms.ToolStripButton();
            ImageListAdapter adap = new ImageListAdapter();
            toolStrip.SuspendLayout();
            //
            // Toolstrip
            //
            toolStrip.ImageList = adap.SmallImageList;
            toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            toolStrip.ImageScalingSize = new System.Drawing.Size(25, 25);
            toolStrip.Font = new Font("微软雅黑", 12, GraphicsUnit.Pixel);
            toolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(254)))));
            toolStrip.Height = 25;
            //
            // FilterItem
            //
            this.filterItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStrip.Items.Add(filterItem);
            this.lblKeyword.Text = "关键字：";
            this.lblKeyword.ImageIndex = 20;
            this.lblKeyword.ImageAlign = ContentAlignment.BottomLeft;
            this.lblKeyword.ForeColor = Color.FromArgb(10, 36, 106);
            this.lblKeyword.TextAlign = ContentAlignment.BottomCenter;
            this.lblKeyword.Font = new System.Drawing.Font("微软雅黑", 12F);

            this.toolStrip.Items.Add(this.lblKeyword);
            //
            //txtDomain
            //
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.AutoSize = false;
            this.txtDomain.Size = new System.Drawing.Size(150, 25);
            this.txtDomain.Font = new Font("微软雅黑", 10, GraphicsUnit.Pixel);
            this.toolStrip.Items.Add(this.txtDomain);
            //
            // btnQuery
            // 
            this.btnQuery.Alignment = System.Windows.Forms.ToolStripItemAlignment.Left;
            this.btnQuery.Font = new Font("微软雅黑", 10, GraphicsUnit.Pixel);
            this.btnQuery.ForeColor = Color.FromArgb(10, 36, 106);
            this.btnQuery.ImageIndex = 38;
            this.btnQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(65, 25);
            this.btnQuery.Text = "查询";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);            
            this.btnQuery.Size = new System.Drawing.Size(65, 25);
            this.toolStrip.Items.Add(this.btnQuery);
           
            this.toolStrip.ResumeLayout(false);
            this.ToolBar = toolStrip;

            BindDomains();
        }

        /// <summary>
        /// Clears the list first, so a refused query still leaves it empty. Each keyword becomes an
        /// item with image 0 and a tooltip of the same text; lblCount changes only when something
        /// was found, so an empty result keeps the previous count text.
        /// </summary>
        void btnQuery_Click(object sender, System.EventArgs e)
        {
            lvKeyword.Items.Clear();
            if (!canGetKeywords || this.txtDomain.SelectedItem == null)
            {
                return;
            }
            string domain = this.txtDomain.SelectedItem.ToString();
            List<string> skeywords = GetSiteKeywords(domain);
            if (skeywords.Count > 0)
            {
                lblCount.Text = "共找到：" + skeywords.Count + "个相关关键字";
                foreach (string item in skeywords)
                {
                    ListViewItem lvitem = new ListViewItem(item.Trim());
                    lvitem.ImageIndex = 0;
                    lvitem.ToolTipText = item;
                    lvKeyword.Items.Add(lvitem);
                }
            }
        }

        /// <summary>
        /// Opens ConfigFrom modally with this form as owner, blocking until it closes.
        /// </summary>
        void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var cf = new ConfigFrom(13);
            cf.ShowDialog(this);
        }
    }
}
