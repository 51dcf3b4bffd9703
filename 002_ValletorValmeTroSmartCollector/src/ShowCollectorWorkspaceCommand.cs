/*
 * Opens the workspace view for the owning resource node, but only while a SmartCollectorPad is the
 * active content. The node's GUID names its entry in the workspace-pads folder. An existing entry
 * is shown if it is an IViewContent, and a missing one gets a new pad titled from the node label
 * and placed at the node's location. A missing folder falls back to
 * SmartCollectorPad.OpenOrCreate.
 */
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Gui.OptionPanels;
using ICSharpCode.SharpDevelop.Project;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	public class ShowCollectorWorkspaceCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			var Owner = this.Owner as ValletorResNode;
			if (WorkbenchSingleton.Workbench.ActiveContent is SmartCollectorPad)
			{
				#region 添加单元格

				#region 代码片段

				string name = Owner.Location.SingleGuid.ToString();
				int index = Owner.Metas.ExistsIndex(Constants.MATA_WORKSPACE_PADS);
				// ExistsIndex returns -1 when the meta is absent, and that case falls back to
				// OpenOrCreate instead of indexing Nodes.
				if (index == -1)
				{
					SmartCollectorPad.OpenOrCreate();
					return;
				}
				var folder = Owner.Nodes[index] as ValletorResFolder;
				if (folder == null)
				{
					SmartCollectorPad.OpenOrCreate();
					return;
				}
				int index2 = folder.ExistsIndex(name);
				if (index2 == -1)
				{
					SmartCollectorPad wcontent = new SmartCollectorPad();
					wcontent.Title = Owner.Label + "[网站工作区]";
					wcontent.Location = Owner.Location;
					wcontent.UpdateLayout();
					WorkbenchSingleton.Workbench.ShowView(wcontent);
				}
				else
				{
					var content = folder.Nodes[index2] as IViewContent;
					if (content == null)
					{
						// A matching node that is not an IViewContent is ignored silently.
						return;
					}
					WorkbenchSingleton.Workbench.ShowView(content);
				}
				#endregion

				#endregion
			}
		}
	}
}
