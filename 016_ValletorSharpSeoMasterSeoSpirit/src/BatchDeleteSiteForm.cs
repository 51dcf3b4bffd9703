/*
 * Dialog that lists every site from Site.GetAllSites in a checkbox tree grouped by group name and,
 * on confirm, deletes the stored data of each checked site. ShowSites must be called to fill the
 * tree before the dialog is useful. Check changes go to tvGroup.TreeViewAfterCheck, and the delete
 * handler reads the checked ids back from the same tree. After deleting, it asks the owning
 * MainForm to reload its tree and then closes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Valletor.ValmeTro.Core;

using  Crownwood.DotNetMagic.Controls;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.Schema;
using Valletor.SharpSeoMaster.Services;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 批量删除网站的窗体
    /// </summary>
    public class BatchDeleteSiteForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Owning main form, kept so its table tree can be reloaded once the deletion pass ends.
        /// </summary>
        MainForm mainform = null;

        public BatchDeleteSiteForm(MainForm mainform)
        {
            this.mainform = mainform;

            InitializeComponent();
        }

        public void ShowSites()
        {
            List<Valletor.SharpShooter.Core.Site> sites = Valletor.SharpShooter.Core.Site.GetAllSites();

            foreach (Valletor.SharpShooter.Core.Site site in sites)
            {
                // Each site is placed under the node that EnsureNode returns for the site's group
                // name.
                TreeNode tn = this.tvGroup.Nodes.EnsureNode(site.GroupName);

                // The node shows the site's name and is keyed by its id, which the checked ids are read from.
                TreeNode siteNode = tn.Nodes.Add(site.ID, site.Name);

                siteNode.Checked = false;

            }

            ExpandSitesTree(this.tvGroup);

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> checkedSiteIs = this.tvGroup.GetCheckedSiteIds();
            // With nothing checked, the handler warns and returns before any table is touched.
            if (checkedSiteIs.Count <= 0)
            {
                MessageBox.Show("请至少选择一个网站！");
                return;
            }

            

            // The same four data kinds are cleared for every selected site.
            List<string> clearList = new List<string>();
            clearList.Add("Log");
            clearList.Add("KeyWord");
            clearList.Add("Page");
            clearList.Add("Scope");

            TableManageService manageService = new TableManageService();

            int i = 1;
            bool error = false;

            // The button stays disabled for the whole loop so a second click cannot start another
            // pass; it is never re-enabled because the form closes at the end.
            this.btnDelete.Enabled = false;

            foreach (string siteId in checkedSiteIs)
            {

                // i++ is a post-increment, so the first site is shown as 1 and the second as 2.
                XMessageBox.ShowLoading("正在清除第 " + i++ + " 个网站的日志……");
                try
                {
                    manageService.DeleteSiteAllData(siteId, clearList);
                    System.Threading.Thread.Sleep(10);
                }
                catch (Exception ex)
                {
                    // A failure is logged and flagged, but the loop goes on with the remaining
                    // sites; the single flag cannot tell which site failed.
                    error = true;
                    ErrorLog.Log(ex.Message, ex, false);
                }

            }

            XMessageBox.CloseLoading();
            if (!error)
            {
                MessageBox.Show("网站数据清除成功。");
            }
            else
            {
                MessageBox.Show("部分网站数据清除失败，请重试。");
            }


            // The main form's tree is reloaded whether or not some deletions failed.
            this.mainform.LoadTreeTablesFavorate();

            this.Close();

        }

        private void tvGroup_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.tvGroup.TreeViewAfterCheck(e);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            this.tvGroup.Dispose();
            this.btnCanel.Dispose();
            this.btnDelete.Dispose();
        }
        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnDelete = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.tvGroup = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // btnCanel
            // 
            this.btnCanel.BackColor = System.Drawing.Color.Transparent;
            this.btnCanel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCanel.ForeColor = System.Drawing.Color.Black;
            this.btnCanel.Location = new System.Drawing.Point(166, 242);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(75, 22);
            this.btnCanel.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue;
            this.btnCanel.TabIndex = 45;
            this.btnCanel.Text = "取消";
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(55, 242);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 22);
            this.btnDelete.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue;
            this.btnDelete.TabIndex = 44;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tvGroup
            // 
            this.tvGroup.CheckBoxes = true;
            this.tvGroup.FullRowSelect = true;
            this.tvGroup.LabelEdit = true;
            this.tvGroup.Location = new System.Drawing.Point(11, 23);
            this.tvGroup.Name = "tvGroup";
            this.tvGroup.ShowLines = false;
            this.tvGroup.Size = new System.Drawing.Size(244, 181);
            this.tvGroup.ImageIndex = 1;
            this.tvGroup.TabIndex = 42;
            this.tvGroup.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvGroup_AfterCheck);
            // 
            // BatchDeleteSiteForm
            // 
            this.AcceptButton = this.btnDelete;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCanel;
            this.ClientSize = new System.Drawing.Size(289, 271);
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.tvGroup);
            this.FormMinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "BatchDeleteSiteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue;
            this.Text = "批量删除网站";
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #region 内部空间
        private System.ComponentModel.IContainer components = null;

        private ButtonWithStyle btnCanel;
        private ButtonWithStyle btnDelete;

        private System.Windows.Forms.TreeView tvGroup;



        #endregion

    }
}
