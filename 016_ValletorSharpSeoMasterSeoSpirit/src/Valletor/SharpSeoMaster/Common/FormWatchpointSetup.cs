using Crownwood.DotNetMagic.Forms;

namespace Valletor.SharpSeoMaster.Common
{
    /// <summary>
    /// The watch point setup window.
    /// </summary>
    public class FormWatchpointSetup : DotNetMagicForm
    {
        public FormWatchpointSetup()
        {
            Text = "监控点设置";
        }
    }
}
