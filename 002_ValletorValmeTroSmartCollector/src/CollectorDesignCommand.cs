using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Services;
using System.Xml.Serialization;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Project;
using Valletor.SharpShooter.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// 文章采集源设计器。
    /// </summary>
    public class CollectorDesignCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // Opens the shared dialog held by AlignForm; OK opens the designer of the chosen kind.
            if (AlignForm.switchDialog.ShowDialog() != DialogResult.OK) return;
            IContent page = AlignForm.switchDialog.CreatePage();
            WorkbenchSingleton.Workbench.ShowView((IViewContent)ContentBindingService.GetBinding(page).CreateContent(page));
        }
    }
}
