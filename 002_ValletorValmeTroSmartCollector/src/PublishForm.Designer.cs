using System;
using System.Drawing;
using System.Windows.Forms;
namespace Valletor.ValmeTro.SmartCollector {

public class PublishForm : Form
{
    public PublishForm()
    {
        InitializeComponent();
    }

    public void ShowList()
    {
        var list = Publisher.Modules();

        this.lvModule.Items.Clear();
        foreach (var pm in list)
        {
            ListViewItem lvi = new ListViewItem(pm.Name);
            lvi.SubItems.Add(pm.Description);
            lvi.Tag = pm;
            this.lvModule.Items.Add(lvi);
        }
    }

    public void ShowItem(PublishModule pm)
    {
        var sitePublish = pm as SitePublish;
        if (sitePublish != null)
        {
            this.txtSiteRoot.Text = sitePublish.SiteRoot;
            this.txtEncoding.Text = sitePublish.Encoding;
        }

        var publishXank = pm as PublishXunkuang;
        if (publishXank != null)
        {
            this.txtCookie.Text = publishXank.Cookie;
        }
    }

    void btnPublish_Click(object sender, EventArgs e)
    {
        if (lvModule.FocusedItem == null) return;
        var pm = lvModule.FocusedItem.Tag as PublishModule;
        if (pm == null) return;

        var sitePublish = pm as SitePublish;
        if (sitePublish != null)
        {
            sitePublish.SiteRoot = txtSiteRoot.Text;
            sitePublish.Encoding = txtEncoding.Text;
        }

        var publishXank = pm as PublishXunkuang;
        if (publishXank != null)
        {
            publishXank.Cookie = txtCookie.Text;
        }

        pm.PublishGroup(OutputNode.CurrentGroup());
    }

    void btnGetCookie_Click(object sender, EventArgs e)
    {
        using (LoginWebForm lwf = new LoginWebForm())
        {
            lwf.ShowDialog();
            if (lwf.DialogResult==DialogResult.OK)
            {
                this.txtCookie.Text = lwf.Cookie;
            }
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    void InitializeComponent()
    {
        this.button1 = new System.Windows.Forms.Button();
        this.lvModule = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.label1 = new System.Windows.Forms.Label();
        this.txtSiteRoot = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.txtCookie = new System.Windows.Forms.TextBox();
        this.btnGetCookie = new System.Windows.Forms.Button();
        this.btnPublish = new System.Windows.Forms.Button();
        this.txtEncoding = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // button1
        // 
        this.button1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.button1.Location = new System.Drawing.Point(0, 342);
        this.button1.Size = new System.Drawing.Size(735, 27);
        this.button1.Text = "关闭";
        this.button1.Click += delegate { this.Close(); };
        // 
        // lvModule
        // 
        this.lvModule.Columns.Add(this.columnHeader1);
        this.lvModule.Columns.Add(this.columnHeader2);
        this.lvModule.Dock = System.Windows.Forms.DockStyle.Top;
        this.lvModule.Location = new System.Drawing.Point(0, 0);
        this.lvModule.Size = new System.Drawing.Size(735, 159);
        this.lvModule.View = System.Windows.Forms.View.Details;
        this.lvModule.SelectedIndexChanged += delegate { if (lvModule.FocusedItem != null) ShowItem((PublishModule)lvModule.FocusedItem.Tag); };
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "名称";
        this.columnHeader1.Width = 94;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "描述";
        this.columnHeader2.Width = 118;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(65, 171);
        this.label1.Size = new System.Drawing.Size(62, 21);
        this.label1.Text = "站点目录";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtSiteRoot
        // 
        this.txtSiteRoot.Location = new System.Drawing.Point(133, 171);
        this.txtSiteRoot.Size = new System.Drawing.Size(285, 21);
        this.txtSiteRoot.Text = "D:/7py/SiteRoot";
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(78, 198);
        this.label2.Text = "迅酷cookie";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtCookie
        // 
        this.txtCookie.Location = new System.Drawing.Point(156, 195);
        this.txtCookie.Size = new System.Drawing.Size(408, 21);
        // 
        // btnGetCookie
        // 
        this.btnGetCookie.Location = new System.Drawing.Point(570, 195);
        this.btnGetCookie.Size = new System.Drawing.Size(88, 21);
        this.btnGetCookie.Text = "获取cookie";
        this.btnGetCookie.UseVisualStyleBackColor = true;
        this.btnGetCookie.Click += new System.EventHandler(this.btnGetCookie_Click);
        // 
        // btnPublish
        // 
        this.btnPublish.Location = new System.Drawing.Point(504, 306);
        this.btnPublish.Size = new System.Drawing.Size(202, 29);
        this.btnPublish.Text = "发布当前分组";
        this.btnPublish.UseVisualStyleBackColor = true;
        this.btnPublish.Click += new System.EventHandler(this.btnPublish_Click);
        // 
        // txtEncoding
        // 
        this.txtEncoding.Location = new System.Drawing.Point(141, 222);
        this.txtEncoding.Size = new System.Drawing.Size(81, 21);
        this.txtEncoding.Text = "UTF-8";
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(64, 222);
        this.label3.Text = "文章编码";
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // PublishForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(735, 369);
        this.Controls.Add(this.txtEncoding);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.btnPublish);
        this.Controls.Add(this.btnGetCookie);
        this.Controls.Add(this.txtCookie);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.txtSiteRoot);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.lvModule);
        this.Text = "发布分组";
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.ListView lvModule;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtSiteRoot;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtCookie;
    private System.Windows.Forms.Button btnGetCookie;
    private System.Windows.Forms.Button btnPublish;
    private System.Windows.Forms.TextBox txtEncoding;
    private System.Windows.Forms.Label label3;
}
}
