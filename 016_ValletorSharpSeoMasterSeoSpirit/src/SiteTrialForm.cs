using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The 从CSS提取图片 window.
    /// </summary>
    public class SiteTrialForm : DotNetMagicForm
    {
        public SiteTrialForm()
        {
            Text = "从CSS提取图片";
        }
    }
}
