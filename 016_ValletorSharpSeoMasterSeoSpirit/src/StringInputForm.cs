/*
 * Shows a modal one-line text prompt and returns what was typed. GetString sets the caption and
 * starting text, then blocks on ShowDialog. It returns the box's text only when the OK button left
 * the result as OK.
 */
using System;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class StringInputForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        public StringInputForm()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Reads and replaces the prompt label text shown above the text box.
        /// </summary>
        public string InputLabel
        {
            set { lblInfo.Text = value; }
            get { return lblInfo.Text; }
        }

        public static string GetString(string title,  string defaultstring)
        { 
            StringInputForm sif = new StringInputForm();

            sif.Text = title;
            sif.txtValue.Text = defaultstring;

            sif.ShowDialog();

            // Cancel or closing the window leaves a non-OK result, giving an empty string. A
            // caller can't tell that apart from an empty entry.
            if (sif.DialogResult == DialogResult.OK)
            {
                return sif.txtValue.Text;

            }
            
            return "";

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCanel_Click(object sender, EventArgs e)
        { 
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

    }
}
