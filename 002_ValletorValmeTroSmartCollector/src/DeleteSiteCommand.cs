/*
 * Deletes a collector-rule node from its parent folder after a Yes/No confirmation that defaults
 * to No. It then marks the active workbench content dirty on the UI thread, and any failure shows
 * an error box.
 */
using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.Core.WinForms;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Project;

namespace Valletor.ValmeTro.SmartCollector
{
	public class DeleteSiteCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			var Owner = this.Owner as ValletorResNode;
			if (Owner == null)
			{
				return;
			}


			ValletorResFolder parent = Owner.Parent;
			// Parent is already typed as ValletorResFolder, so this test fails only when the node
			// has no parent.
			if (!(parent is ValletorResFolder))
			{
				WmessageBox.Error(Owner.Label + "无法删除！\n不是采集规则节点！", "程序提示");
			}
			else
			{
				string id = Owner.Location.SingleGuid.ToString();
				if (MessageBox.Show("是否确定删除内容么？", "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
				{
					try
					{
						parent.RemoveNode(id);
						WorkbenchSingleton.SafeThreadCall(new MethodInvoker(delegate { WorkbenchSingleton.Workbench.ActiveContent.IsDirty = true; }));
					}
					catch (Exception)
					{
						WmessageBox.Error("删除文章" + Owner.Label + "出错！", "程序提示");
					}
				}
			}
		}
	}
}
