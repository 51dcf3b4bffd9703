using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 域名批量管理器 window.
    /// </summary>
    public class DomainForm : DotNetMagicForm
    {
        private readonly StatForm statForm;

        public DomainForm(StatForm statForm)
        {
            this.statForm = statForm;
            Text = "域名批量管理器";
        }
    }
}
