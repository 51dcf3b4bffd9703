using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 关键词密度查询 window.
    /// </summary>
    public class KeywordDensityForm : DotNetMagicForm
    {
        private readonly StatForm statForm;

        public KeywordDensityForm(StatForm statForm)
        {
            this.statForm = statForm;
            Text = "关键词密度查询";
        }
    }
}
