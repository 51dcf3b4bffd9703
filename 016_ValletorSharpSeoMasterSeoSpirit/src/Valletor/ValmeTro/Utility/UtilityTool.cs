using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Valletor.ValmeTro.Utility
{
    public static class UtilityTool
    {
        /// <summary>
        /// Asks for a text, one entry a line; false when the user gave none.
        /// </summary>
        public static bool XInputBox(string title, string prompt, out string input)
        {
            using (InputBoxForm form = new InputBoxForm(title, prompt))
            {
                input = form.ShowDialog() == DialogResult.OK ? form.Value : "";
            }
            return input.Trim().Length > 0;
        }
    }

    public class InputBoxForm : DotNetMagicForm
    {
        private readonly TextBox txtValue = new TextBox();

        public InputBoxForm(string title, string prompt)
        {
            Text = title;
            ClientSize = new System.Drawing.Size(360, 180);
            Label lblPrompt = new Label();
            lblPrompt.Text = prompt;
            lblPrompt.SetBounds(12, 10, 336, 20);
            txtValue.Multiline = true;
            txtValue.AcceptsReturn = true;
            txtValue.ScrollBars = ScrollBars.Vertical;
            txtValue.SetBounds(12, 34, 336, 104);
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(192, 146, 75, 24);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(273, 146, 75, 24);
            Controls.AddRange(new Control[] { lblPrompt, txtValue, btnOK, btnCancel });
            CancelButton = btnCancel;
        }

        public string Value
        {
            get { return txtValue.Text; }
        }
    }
}
