using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// Input of a batch query: one host (or "host keyword") a line; deleting sites also takes a
    /// left and a right keyword.
    /// </summary>
    public class FrmBatchQuery : DotNetMagicForm
    {
        private readonly TextBox txtQuery = new TextBox();
        private readonly TextBox txtLeft = new TextBox();
        private readonly TextBox txtRight = new TextBox();

        public FrmBatchQuery(BatchQueryCategory category, StatForm statForm)
        {
            Text = category == BatchQueryCategory.Keyword ? "批量查询（每行：域名 关键词）" : "批量查询（每行一个域名）";
            ClientSize = new System.Drawing.Size(360, 300);
            txtQuery.Multiline = true;
            txtQuery.ScrollBars = ScrollBars.Vertical;
            txtQuery.SetBounds(12, 12, 336, category == BatchQueryCategory.Site ? 200 : 240);
            Controls.Add(txtQuery);
            if (category == BatchQueryCategory.Site)
            {
                txtLeft.SetBounds(12, 220, 160, 20);
                txtRight.SetBounds(188, 220, 160, 20);
                Controls.Add(txtLeft);
                Controls.Add(txtRight);
            }
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(192, 265, 75, 23);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(273, 265, 75, 23);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        public string BatchQueryStr
        {
            get { return txtQuery.Text.Trim(); }
            set { txtQuery.Text = value; }
        }

        public string LeftKeyword
        {
            get { return txtLeft.Text.Trim(); }
        }

        public string RightKeyword
        {
            get { return txtRight.Text.Trim(); }
        }
    }
}
