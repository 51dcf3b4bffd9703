using Valletor.SharpSeoMaster.SeoSpirit;

namespace Valletor.ValmeTro.Measure
{
    /// <summary>
    /// The 关键词录取 window: the keyword editor of the current site (none when there is no site).
    /// </summary>
    public class KeywordEditForm : KeywordManagerForm
    {
        public KeywordEditForm(StatForm statForm)
            : base(Program.MainForm.CurrentSite)
        {
            Text = "关键词录取";
        }
    }
}
