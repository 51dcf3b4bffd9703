/*
 * Shows a dialog for viewing, deleting and clearing the entries of five recent-item lists held by
 * RecentManager. The type combo box picks the list: its selected index is passed to Bind, which
 * fills the list view, and to the delete and clear handlers, which change that same list, call
 * Save on it and then rebind. Each row's Tag holds the record it shows, and deletion removes those
 * Tag objects from the list. Index 1 is the keyword-rank list, which has its own item type; the
 * other four indexes use RecentSite and RecentItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.Core;

namespace Valletor.SharpSeoMaster.Core
{
	public class RecentManagerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Details view with check boxes; the checked rows are the ones the delete button acts on.
		/// </summary>
		private ListView lvRecentList;
        private ComboBox cbType;
        private Button btnDelete;
        private Button btnClear;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// Used as the list view's SmallImageList with a 1x20 image size, which makes each row 20
        /// pixels high.
        /// </summary>
        private ImageList imageList1;
        private Label label1;
        private CheckBox cbCheckall;
        private Button btnClose;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container owns the image list, so disposing it releases that list along
        /// with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their handlers. The close button carries DialogResult.OK
        /// and is the AcceptButton, so pressing Enter or clicking it closes the dialog with OK.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvRecentList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cbType = new System.Windows.Forms.ComboBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbCheckall = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvRecentList
            // 
            this.lvRecentList.CheckBoxes = true;
            this.lvRecentList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvRecentList.FullRowSelect = true;
            this.lvRecentList.GridLines = true;
            this.lvRecentList.Location = new System.Drawing.Point(12, 47);
            this.lvRecentList.Name = "lvRecentList";
            this.lvRecentList.Size = new System.Drawing.Size(642, 394);
            this.lvRecentList.SmallImageList = this.imageList1;
            this.lvRecentList.TabIndex = 0;
            this.lvRecentList.UseCompatibleStateImageBehavior = false;
            this.lvRecentList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "内容";
            this.columnHeader1.Width = 600;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(1, 20);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "SEO综合查询",
            "关键字排名",
            "网页综合分析",
            "页面链接分析",
            "友情链接管理"});
            this.cbType.Location = new System.Drawing.Point(60, 16);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(264, 20);
            this.cbType.TabIndex = 1;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(661, 70);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(661, 100);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "类型：";
            // 
            // cbCheckall
            // 
            this.cbCheckall.AutoSize = true;
            this.cbCheckall.Location = new System.Drawing.Point(661, 47);
            this.cbCheckall.Name = "cbCheckall";
            this.cbCheckall.Size = new System.Drawing.Size(48, 16);
            this.cbCheckall.TabIndex = 5;
            this.cbCheckall.Text = "全选";
            this.cbCheckall.UseVisualStyleBackColor = true;
            this.cbCheckall.CheckedChanged += new System.EventHandler(this.cbCheckall_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(661, 129);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // RecentManagerForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 453);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cbCheckall);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.lvRecentList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecentManagerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "最近访问管理";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public RecentManagerForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
            // Setting the index after InitializeComponent raises SelectedIndexChanged, so the
            // first list is bound before the dialog is shown.
            cbType.SelectedIndex = 0;
		}
        /// <summary>
        /// Maps a combo box index to one of RecentManager's lists; an index outside 0 to 4 leaves
        /// the list view unchanged. The order of the cases must match the order of cbType's items.
        /// </summary>
        void Bind(int type)
        {
            switch (type)
            {
                case 0:
                    BindRecentItem(RecentManager.RecentSite);
                    break;
                // Only index 1 holds RecentKeywordRank items, so it needs the separate bind
                // method.
                case 1:
                    BindKeyworkRankItem(RecentManager.RecentKeywordRank);
                    break;
                case 2:
                    BindRecentItem(RecentManager.RecentKeywordAnalysisLinks);
                    break;
                case 3:
                    BindRecentItem(RecentManager.RecentLinks);
                    break;
                case 4:
                    BindRecentItem(RecentManager.RecentFriendLinks);
                    break;
            }
        }
        void BindKeyworkRankItem(RecentKeywordRank site)
        {
            lvRecentList.Items.Clear();
            // Rows appear in SortedItems order, and each row shows the item's ToString text.
            foreach (RecentKeywordRankItem item in site.SortedItems())
            {
                lvRecentList.Items.Add(item.ToString()).Tag = item;
            }
        }
        /// <summary>
        /// Removes from the list the records attached to the checked rows. Nothing is saved here,
        /// so the caller calls Save afterwards.
        /// </summary>
        void DeleteRecentItem(RecentSite site)
        {
            foreach (ListViewItem item in lvRecentList.CheckedItems)
            {
                // A Tag that is not a RecentItem becomes null, and Remove is then called with
                // null.
                site.Items.Remove((item.Tag as RecentItem));
            }
        }
        void DeleteRecentKeyworkRankItem(RecentKeywordRank site)
        {
            foreach (ListViewItem item in lvRecentList.CheckedItems)
            {
                site.Items.Remove((item.Tag as RecentKeywordRankItem));
            }
        }

        /// <summary>
        /// Empties the list in memory only; the caller saves it and rebinds.
        /// </summary>
        void ClearRecentItem(RecentSite site)
        {
            site.Items.Clear();
        }
        void ClearRecentKeyworkRankItem(RecentKeywordRank site)
        {
            site.Items.Clear();
        }
        void BindRecentItem(RecentSite site)
        {
            lvRecentList.Items.Clear();
            foreach (RecentItem item in site.SortedItems())
            {
                // Rows show the item's Value and keep the item itself in Tag for deletion.
                lvRecentList.Items.Add(item.Value).Tag = item;
            }
        }

        void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind(cbType.SelectedIndex);
        }

        /// <summary>
        /// Deletes and saves only after the user confirms. The rebind then rebuilds the rows from
        /// the saved list, so the removed entries disappear and no row stays checked.
        /// </summary>
        void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageService.AskQuestion("您确认要删除所选项吗？"))
            {
                switch (cbType.SelectedIndex)
                {
                    case 0:
                        DeleteRecentItem(RecentManager.RecentSite);
                        RecentManager.RecentSite.Save();
                        break;
                    case 1:
                        DeleteRecentKeyworkRankItem(RecentManager.RecentKeywordRank);
                        RecentManager.RecentKeywordRank.Save();
                        break;
                    case 2:
                        DeleteRecentItem(RecentManager.RecentKeywordAnalysisLinks);
                        RecentManager.RecentKeywordAnalysisLinks.Save();
                        break;
                    case 3:
                        DeleteRecentItem(RecentManager.RecentLinks);
                        RecentManager.RecentLinks.Save();
                        break;
                    case 4:
                        DeleteRecentItem(RecentManager.RecentFriendLinks);
                        RecentManager.RecentFriendLinks.Save();
                        break;
                }
                Bind(cbType.SelectedIndex);
            }
        }

        void btnClear_Click(object sender, EventArgs e)
        {
            // The prompt names the list through cbType.Text, which is the text of the selected
            // type.
            if (MessageService.AskQuestion("您确认要清空【" + cbType.Text + "】的访问记录吗？"))
            {
                switch (cbType.SelectedIndex)
                {
                    case 0:
                        ClearRecentItem(RecentManager.RecentSite);
                        RecentManager.RecentSite.Save();
                        break;
                    case 1:
                        ClearRecentKeyworkRankItem(RecentManager.RecentKeywordRank);
                        RecentManager.RecentKeywordRank.Save();
                        break;
                    case 2:
                        ClearRecentItem(RecentManager.RecentKeywordAnalysisLinks);
                        RecentManager.RecentKeywordAnalysisLinks.Save();
                        break;
                    case 3:
                        ClearRecentItem(RecentManager.RecentLinks);
                        RecentManager.RecentLinks.Save();
                        break;
                    case 4:
                        ClearRecentItem(RecentManager.RecentFriendLinks);
                        RecentManager.RecentFriendLinks.Save();
                        break;
                }
                Bind(cbType.SelectedIndex);
            }
        }

        /// <summary>
        /// Sets every row to the state of the check-all box. Rows added by a later rebind start
        /// unchecked whatever this box shows.
        /// </summary>
        void cbCheckall_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvRecentList.Items)
            {
                item.Checked = cbCheckall.Checked;
            }
        }
	}
}
