/*
 * Dialog that collects a site root, cookie, post encoding, user agent and preset field values, and
 * checks them before closing with OK. Two buttons fill fields from the network. One fetches the
 * site root and reads the charset from a meta tag. The other reads the site's cookie through
 * NET.SocialDetector. Callers read the results back through the properties after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Valletor.ValmeTro.SmartCollector.NET;
using System.Text.RegularExpressions;

namespace Valletor.ValmeTro.SmartCollector {
    public class PageValueTestForm : Form {
        private IContainer components;
        private TextBox txtUseragent;
        private Label label7;
        private ComboBox cbEncoding;
        private Label label3;
        private TextBox txtCookie;
        private Label label2;
        private TextBox txtSiteRoot;
        private Label label1;
        private Button btnOK;
        private Button btnCancel;
        private Button btnGetEncoding;
        private Button btnGetCookie;
        private TextBox txtDefaultValue;
        private Label label4;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Frees designer components only on an explicit dispose, then lets the base form
            // release the rest.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.txtUseragent = new TextBox();
            this.label7 = new Label();
            this.cbEncoding = new ComboBox();
            this.label3 = new Label();
            this.txtCookie = new TextBox();
            this.label2 = new Label();
            this.txtSiteRoot = new TextBox();
            this.label1 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnGetCookie = new Button();
            this.txtDefaultValue = new TextBox();
            this.label4 = new Label();
            this.btnGetEncoding = new Button();
            this.SuspendLayout();
            // 
            // txtUseragent
            // 
            this.txtUseragent.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.txtUseragent.Location = new Point(12, 191);
            this.txtUseragent.Name = "txtUseragent";
            this.txtUseragent.Size = new Size(419, 21);
            this.txtUseragent.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(10, 177);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 24;
            this.label7.Text = "浏览器类型";
            // 
            // cbEncoding
            // 
            this.cbEncoding.FormattingEnabled = true;
            this.cbEncoding.Items.AddRange(new object[] {
            "gb2312",
            "gbk",
            "gb18030",
            "utf-8"});
            this.cbEncoding.Location = new Point(12, 153);
            this.cbEncoding.Name = "cbEncoding";
            this.cbEncoding.Size = new Size(325, 20);
            this.cbEncoding.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(10, 139);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 12);
            this.label3.TabIndex = 22;
            this.label3.Text = "发布编码：";
            // 
            // txtCookie
            // 
            this.txtCookie.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.txtCookie.Location = new Point(12, 114);
            this.txtCookie.Name = "txtCookie";
            this.txtCookie.Size = new Size(419, 21);
            this.txtCookie.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 101);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "Cookie:";
            // 
            // txtSiteRoot
            // 
            this.txtSiteRoot.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.txtSiteRoot.Location = new Point(111, 9);
            this.txtSiteRoot.Name = "txtSiteRoot";
            this.txtSiteRoot.Size = new Size(320, 21);
            this.txtSiteRoot.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(95, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "目标地址域名：";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new Point(251, 321);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(86, 27);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new Point(344, 321);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(87, 27);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnGetCookie
            // 
            this.btnGetCookie.Location = new Point(343, 95);
            this.btnGetCookie.Name = "btnGetCookie";
            this.btnGetCookie.Size = new Size(89, 31);
            this.btnGetCookie.TabIndex = 3;
            this.btnGetCookie.Text = "自动获取(&A)";
            this.btnGetCookie.TextAlign = ContentAlignment.MiddleLeft;
            this.btnGetCookie.UseCompatibleTextRendering = true;
            this.btnGetCookie.Click += new EventHandler(this.btnGetCookie_Click);
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.txtDefaultValue.Location = new Point(12, 266);
            this.txtDefaultValue.Multiline = true;
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.ScrollBars = ScrollBars.Vertical;
            this.txtDefaultValue.Size = new Size(418, 49);
            this.txtDefaultValue.TabIndex = 6;
            this.txtDefaultValue.Text = "title=txt am_suci\r\nurl=a\r\nauthor=nickname ar_tit_a\r\nreleasedTime=span ar_date dates" +
                "olve\r\ncontent=div ar_endctrlfalsedeleteadremovestyle\r\n";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(10, 218);
            this.label4.Name = "label4";
            this.label4.Size = new Size(83, 36);
            this.label4.TabIndex = 26;
            this.label4.Text = "预设字段值：\r\n（对内容页为统一值\r\n对列表页为标签值）";
            // 
            // btnGetEncoding
            // 
            this.btnGetEncoding.Location = new Point(343, 149);
            this.btnGetEncoding.Name = "btnGetEncoding";
            this.btnGetEncoding.Size = new Size(89, 31);
            this.btnGetEncoding.TabIndex = 27;
            this.btnGetEncoding.Text = "获取原网(&E) ";
            this.btnGetEncoding.TextAlign = ContentAlignment.MiddleLeft;
            this.btnGetEncoding.UseCompatibleTextRendering = true;
            this.btnGetEncoding.Click += new EventHandler(this.btnGetEncoding_Click);
            // 
            // PageValueTestForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(443, 360);
            this.Controls.Add(this.btnGetEncoding);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDefaultValue);
            this.Controls.Add(this.btnGetCookie);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtUseragent);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbEncoding);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCookie);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSiteRoot);
            this.Controls.Add(this.label1);
            this.Location = new Point(5, 15);
            this.Margin = new Padding(5);
            this.Name = "PageValueTestForm";
            this.Padding = new Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "网页内编码与字段值测试";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public PageValueTestForm() {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Fills in the default user agent from BrowserHelper after the designer controls
            // exist.
            txtUseragent.Text = NET.BrowserHelper.DefaultBrowserUserAgent;
        }

        #region 属性

        public string SiteRoot {
            get {
                return txtSiteRoot.Text;
            }
            set {
                txtSiteRoot.Text = value;
            }
        }

        public string Cookie {
            get {
                return txtCookie.Text;
            }
            set {
                txtCookie.Text = value;
            }
        }

        public Dictionary<string, string> DefaultValues {
            get {
                Dictionary<string, string> defaultValues = new Dictionary<string, string>();
                // Each CRLF-separated line is parsed as key=value. Lines with no '=' or with more
                // than one '=' are skipped, and a later duplicate key overwrites an earlier one.
                string[] fieldValues = txtDefaultValue.Text.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string fieldValue in fieldValues) {
                    string[] keyValues = fieldValue.Split(new char[] { '=' });
                    if (keyValues.Length == 2) {
                        // Full-width spaces are removed from the value. For example, "title=txt
                        // am_suci" gives key "title" and value "txt am_suci".
                        defaultValues[keyValues[0].Trim()] = keyValues[1].Replace("　", "").Trim();
                    }
                }
                return defaultValues;
            }
        }

        public string Encoding {
            get {
                return cbEncoding.Text.Trim();
            }
            set {
                cbEncoding.Text = value;
            }
        }

        public string Useragent {
            get {
                return txtUseragent.Text.Trim();
            }
            set {
                txtUseragent.Text = value;
            }
        }
        #endregion

        #region 事件

        private void btnOK_Click(object sender, EventArgs e) {
            // All three fields must be non-blank. Otherwise a message is shown and the dialog
            // stays open because DialogResult is not set.
            if (cbEncoding.Text.Trim().Length > 0 && txtSiteRoot.Text.Trim().Length > 0 && txtDefaultValue.Text.Trim().Length > 0) {
                this.DialogResult = DialogResult.OK;
            } else {
                MessageBox.Show("站点根目录、页面编码和默认字段值都不可为空，请填写后再提交！", "站点基本属性提示：");
            }
        }

        private void btnGetEncoding_Click(object sender, EventArgs e) {
            string url = txtSiteRoot.Text.Trim();
            if (url.Length > 0) {
                try {
                    HttpHelper httpHelper = new HttpHelper();
                    httpHelper.DefaultCookie = txtCookie.Text.Trim();
                    ResultType resultType;
                    // Sends the typed cookie as the default cookie, so pages that need a login can
                    // still be read.
                    string html = httpHelper.GetHtml(new HttpItem { URL = url }, out resultType);
                    // A non-OK, non-redirect result or an empty body ends silently without any
                    // message.
                    if ((resultType == ResultType.OK || resultType == ResultType.Redirect) && html.Length > 0) {
                        // Reads the first charset found inside a meta tag. Both <meta
                        // charset="utf-8"> and content="text/html; charset=gbk" match, giving
                        // utf-8 and gbk.
                        Match match = Regex.Match(html, "(?smi)<\\s*?meta.*?charset\\s*?=\\s*?\"?(?<charset>[^<>;,\\(\\)\\s\"]+)\\s*?\"?\\s*?/?>");
                        if (match.Success) {
                            string remoteEncoding = match.Result("${charset}");
                            cbEncoding.Text = remoteEncoding;
                        } else {
                            MessageBox.Show(url + "未发现网页编码！", "网页编码测试：");
                        }
                    }
                } catch (Exception ex) {
                    MessageBox.Show(url + "访问异常：" + ex.Message, "网页编码测试：");
                }
            } else {
                MessageBox.Show("请在“目标站点根目录”一项中填写活动网页路径！", "网页编码测试：");

            }
        }

        private void btnGetCookie_Click(object sender, EventArgs e) {
            try {
                string url = txtSiteRoot.Text.Trim();
                if (url.Length > 0) {
                    // An empty result is treated as not logged in, and the user is asked to log in
                    // first and retry.
                    txtCookie.Text = NET.SocialDetector.GetCookieStrByIE(url);
                    if (txtCookie.Text.Length == 0) {
                        MessageBox.Show("获取失败！此博客需要提前登录，当前还未登录，请先登录，然后重新获取！", "网页编码测试：");
                    }
                } else {
                    MessageBox.Show("请在“目标站点根目录”一项中填写活动网页路径！", "网页编码测试：");
                }
            } catch (Exception ex) {
                MessageBox.Show("获取错误：" + ex.Message, "网页编码测试：");
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e) {
            // Setting DialogResult closes the modal dialog with Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
