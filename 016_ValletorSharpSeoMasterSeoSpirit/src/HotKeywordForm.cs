using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 热门关键词 window.
    /// </summary>
    public class HotKeywordForm : DotNetMagicForm
    {
        private readonly StatForm statForm;

        public HotKeywordForm(StatForm statForm)
        {
            this.statForm = statForm;
            Text = "热门关键词";
        }
    }
}
