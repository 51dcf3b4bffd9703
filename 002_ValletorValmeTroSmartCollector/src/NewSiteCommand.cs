/*
 * Creates a site configuration through SiteConfigForm and saves it in the workspace data
 * directory. It then adds the site as a node under the "m_sites" folder, and any failure after OK
 * shows an error box.
 */
using System;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Gui.OptionPanels;
using ICSharpCode.SharpDevelop.Project;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector
{
	public class NewSiteCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			var site = SmartCollectorPad.Workspace.Namespace.SiteConfigRoot;
			// EnableBatch is set to false before the dialog opens, whether or not OK is chosen.
			site.EnableBatch = false;
			SiteConfigForm f = new SiteConfigForm(site);
			DialogResult result = f.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					site = f.SiteConfig;
					string dataDir = SmartCollectorPad.Workspace.Namespace.DataDirectory;
					site.SaveToDisk("m_site_" + site.ID.ToString(), "m_site", dataDir);
					ValletorResFolder folder = SmartCollectorPad.Workspace.Namespace.Nodes[SmartCollectorPad.Workspace.Namespace.Metas.ExistsIndex("m_sites")] as ValletorResFolder;
					// The node key is "site" plus the folder's node count, for example "site3"
					// when three nodes exist. The file name matches the one saved above.
					folder.AddNode("site" + folder.Nodes.Count.ToString(), new ValletorRes<SiteConfig>(site, "m_site", dataDir, "m_site_" + site.ID.ToString(), "m_site"));
				}
				catch (Exception ex)
				{
					WmessageBox.Error("采集器操作失败！", "程序提示", ex);
				}

			}
		}

	}
}
