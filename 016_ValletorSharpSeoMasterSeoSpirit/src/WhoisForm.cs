using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The Whois window.
    /// </summary>
    public class WhoisForm : DotNetMagicForm
    {
        public WhoisForm()
        {
            Text = "Whois";
        }
    }
}
