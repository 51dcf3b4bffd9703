/*
 * Dialog for adding many domains at once: the user pastes domains into a multiline box, picks a
 * domain group and may ask for extra details to be fetched. Each edit recounts the valid domains.
 * OK validates the input, asks the user to confirm the list and starts a worker thread running Do.
 * That thread adds each domain to the group, optionally refreshes its rank, whois and site name
 * data, and saves the group. Field ds passes the parsed domains from the click handler to the
 * worker, and closewindow passes form closing to it. The worker changes controls only through
 * BeginInvoke, and it closes the dialog by setting DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class BatchAddDomainInfoForm : DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCanel;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbGroups;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnAddGroup;
        private System.Windows.Forms.CheckBox cbAutoGetDetail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Label lblInfo;
        bool isNew;
        /// <summary>
        /// Worker started by btnOK_Click to run Do; a new thread is created on each confirmed OK.
        /// </summary>
        System.Threading.Thread thread;
        /// <summary>
        /// Valid domains parsed in btnOK_Click; null until OK passes validation, then read by Do
        /// and exposed through DomainInfoList.
        /// </summary>
        List<DomainInfo> ds;
        /// <summary>
        /// Set by FormClosing; Do tests it only before each attempt, so closing stops retries but
        /// not a pass already running.
        /// </summary>
        bool closewindow;


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.btnCanel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.cbGroups = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.cbAutoGetDetail = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDomain
            // 
            this.txtDomain.AcceptsReturn = true;
            this.txtDomain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtDomain.Location = new System.Drawing.Point(78, 41);
            this.txtDomain.Multiline = true;
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDomain.Size = new System.Drawing.Size(286, 231);
            this.txtDomain.TabIndex = 1;
            this.txtDomain.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            // 
            // btnCanel
            // 
            this.btnCanel.AntiAlias = true;
            this.btnCanel.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.Form;
            this.btnCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCanel.Location = new System.Drawing.Point(199, 385);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(75, 24);
            this.btnCanel.TabIndex = 7;
            this.btnCanel.Text = "取消";
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AntiAlias = true;
            this.btnOK.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.Form;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(295, 385);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "域名：";
            // 
            // cbGroups
            // 
            this.cbGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroups.FormattingEnabled = true;
            this.cbGroups.Location = new System.Drawing.Point(78, 323);
            this.cbGroups.Name = "cbGroups";
            this.cbGroups.Size = new System.Drawing.Size(225, 20);
            this.cbGroups.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 305);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "域名组：";
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Location = new System.Drawing.Point(309, 323);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(55, 22);
            this.btnAddGroup.TabIndex = 4;
            this.btnAddGroup.Text = "添加";
            this.btnAddGroup.UseVisualStyleBackColor = true;
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // cbAutoGetDetail
            // 
            this.cbAutoGetDetail.AutoSize = true;
            this.cbAutoGetDetail.Checked = true;
            this.cbAutoGetDetail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoGetDetail.Location = new System.Drawing.Point(78, 362);
            this.cbAutoGetDetail.Name = "cbAutoGetDetail";
            this.cbAutoGetDetail.Size = new System.Drawing.Size(204, 16);
            this.cbAutoGetDetail.TabIndex = 5;
            this.cbAutoGetDetail.Text = "获取Whois初始化或者更新域名信息";
            this.cbAutoGetDetail.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(473, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "注意：批量添加域名只适用于已经试用或购买本站服务的域名，不支持代理域名或国外域名；支持.com,.cn,.net,.中国,.公司；域名重复将不被添加";
            // 
            // pnlInfo
            // 
            this.pnlInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInfo.Controls.Add(this.lblInfo);
            this.pnlInfo.Location = new System.Drawing.Point(78, 278);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(300, 19);
            this.pnlInfo.TabIndex = 18;
            this.pnlInfo.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(39, 3);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(149, 12);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "共检测到2005个有效域名";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BatchAddDomainInfoForm
            // 
            this.ClientSize = new System.Drawing.Size(489, 418);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbAutoGetDetail);
            this.Controls.Add(this.btnAddGroup);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbGroups);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.txtDomain);
            this.Name = "BatchAddDomainInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量添加域名";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchAddDomainInfoForm_FormClosing);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public BatchAddDomainInfoForm()
        {
            InitializeComponent();
			
			// Loads the group names; btnAddGroup_Click calls this again after a group is created.
			UtilityHelper.FillDomainGroupCombox(cbGroups);

        }

        private void ShowGroups()
        {


        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // Recounts on every change, so the count panel, hidden at start, appears after the
            // first edit.
            int count = Util.GetValidDomains(txtDomain.Text).Count;
            lblInfo.Text = string.Format("共检测到{0}个有效域名", count);
            pnlInfo.Visible = true;
        }

        public DomainGroup DomainGroup
        {
            get
            {
                // Matches a group by its exact name against the combo box text.
                return DomainManager.Instance.Groups.Find(g => g.Name == cbGroups.Text);
            }
        }

        public List<DomainInfo> DomainInfoList
        {
            get
            {
                return this.ds;
            }
           
        }


        /// <summary>
        /// Worker body: adds the domains in ds to the selected group. It saves the group and closes
        /// the dialog only after every domain is processed.
        /// </summary>
        private void Do()
        {
            try
            {
                int invokeCount = 0;

                // Only the ThreadInterruptedException path loops again; success, any other error
                // and the retry limit all break out.
                while (closewindow == false)
                {

                    try
                    {
                        this.BeginInvoke(new handler(() =>
                      {
                          btnOK.Enabled = cbGroups.Enabled = false;
                      }));
                        DomainGroup group = this.DomainGroup;

                        {
                            foreach (DomainInfo d in this.ds)
                            {
                                // Names go into the group's list first; group.Save runs only after
                                // the whole loop, so an exception midway leaves the group unsaved.
                                group.Domains.Add(d.Domain);
                                if (cbAutoGetDetail.Checked)
                                {
                                    d.RefreshPRRankInfo();

                                    if (string.IsNullOrEmpty(d.WhoisInfo.RegistrantName))
                                    {

                                        WhoisInfo.GetWhoisInfo(d.Domain);
                                    }
                                    if (string.IsNullOrEmpty(d.site_name))
                                    {
                                        System.Collections.Specialized.StringDictionary sd = GetSiteInfo.GetSiteInfoByDomain(d.Domain);
                                        if (sd != null)
                                        {

                                            foreach (System.Collections.DictionaryEntry de in sd)
                                            {
                                                d.Update("SiteName", de.Value);
                                                // Only the first entry's value is used as the site
                                                // name.
                                                break;
                                            }
                                        }

                                    }

                                }
                                // Runs for every domain, whether or not extra details were
                                // requested.
                                d.RefreshData();
                                this.BeginInvoke(new handler(() =>
                                {
                                    // Adding to the shared collection is marshalled to the UI
                                    // thread.
                                    DomainInfoCol.GetDomainGroup(group.Name).Add(d);
                                }));

                            }
                            group.Save();
                            this.BeginInvoke(new handler(() =>
                            {
                                // Setting DialogResult on the modal dialog closes it.
                                this.DialogResult = DialogResult.OK;
                            }));
                        }
                        break;

                    }
                    catch (System.Threading.ThreadInterruptedException tie)
                    {
                        // Waits 100 ms and retries; after 101 interrupts it gives up. Each retry
                        // restarts the pass from the first domain in ds.
                        System.Threading.Thread.Sleep(100);
                        invokeCount++;
                        if (invokeCount > 100)
                        {
                            UtilityHelper.ShowError("终止线程超时");
                            break;
                        }
                        else continue;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is reported on the UI thread, and the controls are
                        // re-enabled.
                        this.BeginInvoke(new handler(() =>
                       {
                           UtilityHelper.ShowError(ex);
                           btnOK.Enabled = cbGroups.Enabled = true;
                       }));
                        break;
                    }
                }



            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message + e1.StackTrace);

            }
            finally
            {
                // Runs on every exit path, so the OK button and group list are enabled again.
                this.BeginInvoke(new handler(() =>
                {
                    btnOK.Enabled = cbGroups.Enabled = true;
                }));
            }
        }
        /// <summary>
        /// The OK button carries DialogResult.OK, so each early return sets None to keep the dialog
        /// open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cbGroups.Text))
            {
                UtilityHelper.ShowError("域名组不能为空");
                cbGroups.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (string.IsNullOrEmpty(txtDomain.Text))
            {
                UtilityHelper.ShowWarning("域名不能为空");
                txtDomain.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            // Only parsed valid domains go on; plain text with none valid is rejected below.
            ds = Util.GetValidDomains(txtDomain.Text);
            if (ds.Count == 0)
            {
                UtilityHelper.ShowError("没有检测到有效域名");
                txtDomain.Focus();
                this.DialogResult = DialogResult.None;

                return;
            }
            string domains = "";


            foreach (DomainInfo domain in ds)
            {
                // The check is a substring test on the text built so far, so "a.com" is left out
                // if "ba.com" was listed before it.
                if (domains.IndexOf(domain.Domain) >= 0) continue;
                domains += "\r\n                " + domain.Domain;

            }




            if (!UtilityHelper.Confirm(string.Format("你真的要添加下列域名吗？\r\n{0}", domains)))
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            thread = new System.Threading.Thread(this.Do);
            thread.Start();
            // The dialog stays open while the worker runs; Do closes it on success.
            this.DialogResult = DialogResult.None;



        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            frmAddDomainGroup frm = new frmAddDomainGroup();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                UtilityHelper.FillDomainGroupCombox(cbGroups);
                // Puts the new group's name into the combo box after the list is refilled.
                cbGroups.SelectedText = frm.DomainGroup.Name;

            }

        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

        }

        private void BatchAddDomainInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Signals Do's loop to stop starting new attempts.
            closewindow = true;
        }
    }
}
