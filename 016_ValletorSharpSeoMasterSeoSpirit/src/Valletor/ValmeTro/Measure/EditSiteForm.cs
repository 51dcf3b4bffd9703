using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Name, host, keywords (one a line) and limits of a site.
    /// </summary>
    public class EditSiteForm : DotNetMagicForm
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtHost = new TextBox();
        private readonly TextBox txtKeywords = new TextBox();
        private readonly NumericUpDown numLimitKeyword = new NumericUpDown();
        private readonly NumericUpDown numLimitSite = new NumericUpDown();

        public EditSiteForm()
        {
            Text = "站点设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 250);
            AddRow("名称", txtName, 12);
            AddRow("域名", txtHost, 40);
            AddRow("关键词", txtKeywords, 68);
            txtKeywords.Multiline = true;
            txtKeywords.Height = 80;
            AddRow("关键词上限", numLimitKeyword, 156);
            AddRow("站点限制", numLimitSite, 184);
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(152, 217, 75, 23);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(233, 217, 75, 23);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddRow(string caption, Control input, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(12, top + 3, 80, 20);
            input.SetBounds(96, top, 212, 20);
            Controls.Add(label);
            Controls.Add(input);
        }

        public string Guid { get; set; }

        public string NameText
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        public string HostText
        {
            get { return txtHost.Text; }
            set { txtHost.Text = value; }
        }

        public string SiteKeyword
        {
            get { return txtKeywords.Text.Trim().Length == 0 ? null : txtKeywords.Text; }
            set { txtKeywords.Text = value ?? ""; }
        }

        public int LimitKeyword
        {
            get { return (int)numLimitKeyword.Value; }
            set { numLimitKeyword.Value = value; }
        }

        public int LimitSite
        {
            get { return (int)numLimitSite.Value; }
            set { numLimitSite.Value = value; }
        }
    }
}
