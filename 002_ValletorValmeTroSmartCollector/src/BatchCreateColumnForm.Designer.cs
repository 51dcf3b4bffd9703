using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector {

public partial class BatchCreateColumnForm : Form
{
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
        this.btnRefreshColumn = new System.Windows.Forms.Button();
        this.label16 = new System.Windows.Forms.Label();
        this.lvColumns = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.btnAddColumn = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // btnRefreshColumn
        // 
        this.btnRefreshColumn.Location = new System.Drawing.Point(295, 416);
        this.btnRefreshColumn.Size = new System.Drawing.Size(24, 20);
        this.btnRefreshColumn.Text = "";
        this.btnRefreshColumn.UseVisualStyleBackColor = true;
        this.btnRefreshColumn.Click += new System.EventHandler(this.btnRefreshColumn_Click);
        // 
        // label16
        // 
        this.label16.Location = new System.Drawing.Point(13, 419);
        this.label16.Size = new System.Drawing.Size(100, 17);
        this.label16.Text = "选择要采集的栏目";
        this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lvColumns
        // 
        this.lvColumns.CheckBoxes = true;
        this.lvColumns.Columns.Add(this.columnHeader1);
        this.lvColumns.Columns.Add(this.columnHeader2);
        this.lvColumns.Location = new System.Drawing.Point(93, 441);
        this.lvColumns.Size = new System.Drawing.Size(226, 146);
        this.lvColumns.View = System.Windows.Forms.View.Details;
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "名称";
        this.columnHeader1.Width = 94;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "域名";
        this.columnHeader2.Width = 118;
        // 
        // btnOK
        // 
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOK.Location = new System.Drawing.Point(136, 603);
        this.btnOK.Size = new System.Drawing.Size(80, 29);
        this.btnOK.Text = "确认";
        this.btnOK.UseVisualStyleBackColor = true;
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(249, 603);
        this.btnCancel.Size = new System.Drawing.Size(80, 29);
        this.btnCancel.Text = "取消";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        this.label1.ForeColor = System.Drawing.Color.Red;
        this.label1.Location = new System.Drawing.Point(21, 15);
        this.label1.Size = new System.Drawing.Size(328, 222);
        this.label1.Text = "设置自动采集.采集时间为18点整";
        // 
        // btnAddColumn
        // 
        this.btnAddColumn.Location = new System.Drawing.Point(295, 441);
        this.btnAddColumn.Size = new System.Drawing.Size(24, 20);
        this.btnAddColumn.Text = "";
        this.btnAddColumn.UseVisualStyleBackColor = true;
        this.btnAddColumn.Click += new System.EventHandler(this.btnAddColumn_Click);
        // 
        // BatchCreateColumnForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(400, 640);
        this.Controls.Add(this.btnAddColumn);
        this.Controls.Add(this.btnRefreshColumn);
        this.Controls.Add(this.label16);
        this.Controls.Add(this.lvColumns);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.label1);
        this.Text = "选择要自动采集的栏目";
        this.ResumeLayout(false);

    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnRefreshColumn;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.ListView lvColumns;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnAddColumn;
}
}
