using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 整站PR window.
    /// </summary>
    public class PrForm : DotNetMagicForm
    {
        public PrForm()
        {
            Text = "整站PR";
        }
    }
}
