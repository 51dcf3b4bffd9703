using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 长尾关键词挖掘 window.
    /// </summary>
    public class KeywordLongTailForm : DotNetMagicForm
    {
        private readonly StatForm statForm;

        public KeywordLongTailForm(StatForm statForm)
        {
            this.statForm = statForm;
            Text = "长尾关键词挖掘";
        }
    }
}
