using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Gui.OptionPanels;
using ICSharpCode.SharpDevelop.Project;
namespace Valletor.ValmeTro.SmartCollector
{
	public class EditSiteCommand : AbstractMenuCommand
	{
		/// <summary>
		/// The dialog starts from the owner's location tag. The edit is saved only when Owner is a
		/// ValletorRes&lt;SiteConfig&gt;, and it is written back to that node's own file and
		/// directory.
		/// </summary>
		public override void Run()
		{
			var Owner = this.Owner as ValletorResNode;
			IValletorResPad workspace = WorkbenchSingleton.Workbench.ActiveContent as IValletorResPad;
			if (Owner != null)
			{
				SiteConfigForm f = new SiteConfigForm(Owner.Location.TagToSiteConfig());
				var result = f.ShowDialog();
				if (result == DialogResult.OK)
				{
					try
					{
						var site = f.SiteConfig;
						// workspace is null when the active content is not an IValletorResPad; the
						// resulting exception goes to the error box.
						string dataDir = workspace.Namespace.DataDirectory;
						var node = Owner as ValletorRes<SiteConfig>;
						if (node != null)
						{
							node.MetaData = site;
							node.MetaData.SaveToDisk(node.File, node.MetaDataType, node.DirectoryName);
							node.UpdateResIndexText();
						}
					}
					catch (Exception ex)
					{
						WmessageBox.Error("采集器操作失败！", "程序提示", ex);
					}

				}
			}
		}
	}
}
