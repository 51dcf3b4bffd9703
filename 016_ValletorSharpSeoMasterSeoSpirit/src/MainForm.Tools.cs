using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class MainForm
    {
        private Label loading;

        /// <summary>
        /// The loading notice the hot-word view shows while it asks for a category's words.
        /// </summary>
        public Label ld
        {
            get
            {
                if (loading == null)
                {
                    loading = new Label();
                    loading.Text = "正在加载……";
                    loading.AutoSize = true;
                    loading.Visible = false;
                    Controls.Add(loading);
                    loading.BringToFront();
                }
                return loading;
            }
        }
    }
}
