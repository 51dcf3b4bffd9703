using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 关键词优化评估 window.
    /// </summary>
    public class KeywordEvaluateForm : DotNetMagicForm
    {
        private readonly StatForm statForm;

        public KeywordEvaluateForm(StatForm statForm)
        {
            this.statForm = statForm;
            Text = "关键词优化评估";
        }
    }
}
