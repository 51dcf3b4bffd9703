using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The Access window.
    /// </summary>
    public class AccessForm : DotNetMagicForm
    {
        public AccessForm()
        {
            Text = "Access";
        }
    }
}
