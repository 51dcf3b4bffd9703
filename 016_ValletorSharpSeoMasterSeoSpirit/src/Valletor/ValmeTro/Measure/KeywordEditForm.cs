using Crownwood.DotNetMagic.Forms;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The 关键词录取 window.
    /// </summary>
    public class KeywordEditForm : DotNetMagicForm
    {
        private readonly StatForm statForm;

        public KeywordEditForm(StatForm statForm)
        {
            this.statForm = statForm;
            Text = "关键词录取";
        }
    }
}
