using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 关键词价值评估 window.
    /// </summary>
    public class KeywordValueForm : DotNetMagicForm
    {
        private readonly StatForm statForm;

        public KeywordValueForm(StatForm statForm)
        {
            this.statForm = statForm;
            Text = "关键词价值评估";
        }
    }
}
