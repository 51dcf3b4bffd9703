using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 热门关键词 window: the hot-word view of the current site's homepage.
    /// </summary>
    public class HotKeywordForm : HotwordsViewForm
    {
        public HotKeywordForm(StatForm statForm)
        {
            Text = "热门关键词";
            SiteInfo site = Program.MainForm.CurrentSite;
            if (site != null)
            {
                LoadHotword(site.Url);
            }
        }
    }
}
