/*
 * User control that hosts a browser showing a blank page whose body is editable, and exposes that
 * body's HTML. InitEditor loads the page. When loading completes, OnEditorInitialized fires and
 * the body's KeyPress is wired to OnTextChanged. InnerHtml reads and writes the body, but only
 * once a document with a body exists. Until then it reads as an empty string and writes are
 * ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using mshtml;
using System.Drawing.Imaging;
using SCA = System.Configuration;
using Valletor.ValmeTro;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop;
using ICSharpCode.Core;

namespace Valletor.SharpShooter.Core
{
    /// <summary>
    /// 描述 FckHtmlEditorControl 的摘要。
    /// </summary>
    public class FckHtmlEditorControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        private WebBrowser webBrowser1;

        /// <summary>  
        /// 清理所有正在使用的资源。  
        /// </summary> 
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Microsoft Form Designer Generated Code


        /// <summary>  
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改  
        /// 此方法的内容。  
        /// </summary> 
        private void InitializeComponent() {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(400, 300);
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.webBrowser1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser1_PreviewKeyDown);
            // 
            // FckHtmlEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Name = "FckHtmlEditorControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 初始化完毕后的事件
        /// </summary>
        public event System.EventHandler OnEditorInitialized;

        /// <summary>
        /// 文本改变后触发
        /// </summary>
        public event System.EventHandler OnTextChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FckHtmlEditorControl() {
            InitializeComponent();
        }
        /// <summary>
        /// 载入可编辑的空白页面
        /// </summary>
        public void InitEditor() {
            // Loading is asynchronous, so callers should wait for OnEditorInitialized before
            // setting InnerHtml.
            webBrowser1.DocumentText = "<html><head><meta charset=\"utf-8\"></head><body contenteditable=\"true\"></body></html>";
        }

        /// <summary>
        /// Runs after every completed load, so each InitEditor call raises OnEditorInitialized
        /// again and hooks the new body.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
            if (OnEditorInitialized != null) this.OnEditorInitialized(this, new EventArgs());

            if (webBrowser1.Document != null && webBrowser1.Document.Body != null) {
                // Only key presses raise OnTextChanged; content set through InnerHtml does not
                // raise it.
                webBrowser1.Document.Body.KeyPress += delegate {
                    if (OnTextChanged != null) this.OnTextChanged(this, new EventArgs());
                };
            }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string InnerHtml {
            get {
                if (webBrowser1.Document == null || webBrowser1.Document.Body == null) return "";
                return webBrowser1.Document.Body.InnerHtml;
            }
            set {
                // Without a loaded body the value is dropped silently, which is why writes must
                // follow initialization.
                if (webBrowser1.Document != null && webBrowser1.Document.Body != null) {
                    webBrowser1.Document.Body.InnerHtml = value;
                }
            }
        }

        private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
        }
    }
}
