using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 网页全面分析 window.
    /// </summary>
    public class InfoForm : DotNetMagicForm
    {
        public InfoForm()
        {
            Text = "网页全面分析";
        }
    }
}
