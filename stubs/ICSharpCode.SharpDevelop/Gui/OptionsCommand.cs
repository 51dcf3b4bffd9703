// Stands in for SharpDevelop: Tools > Options, a dialog listing the DialogPanel codons of
// /SharpDevelop/Dialogs/OptionsDialog; OK stores every panel shown and saves the settings.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;

namespace ICSharpCode.SharpDevelop.Commands
{
	public class OptionsCommand : AbstractMenuCommand
	{
		public const string Path = "/SharpDevelop/Dialogs/OptionsDialog";

		public override void Run()
		{
			List<DialogPanelDescriptor> descriptors = AddInTree.BuildItems<DialogPanelDescriptor>(Path, this, false);
			List<IDialogPanel> shown = new List<IDialogPanel>();
			using (Form form = new Form()) {
				form.Text = "Options";
				form.Size = new Size(700, 480);
				form.StartPosition = FormStartPosition.CenterParent;
				TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 180, HideSelection = false };
				Panel host = new Panel { Dock = DockStyle.Fill };
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				buttons.Controls.Add(cancel);
				buttons.Controls.Add(ok);
				form.Controls.Add(host);
				form.Controls.Add(tree);
				form.Controls.Add(buttons);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				AddNodes(tree.Nodes, descriptors);
				tree.AfterSelect += delegate(object sender, TreeViewEventArgs e) {
					IDialogPanel panel = ((DialogPanelDescriptor)e.Node.Tag).DialogPanel;
					if (panel == null) return;
					host.Controls.Clear();
					panel.Control.Dock = DockStyle.Fill;
					host.Controls.Add(panel.Control);
					panel.ReceiveDialogMessage(DialogMessage.Activated);
					if (!shown.Contains(panel)) shown.Add(panel);
				};
				if (tree.Nodes.Count > 0) tree.SelectedNode = tree.Nodes[0];
				if (form.ShowDialog(WorkbenchSingleton.MainForm) != DialogResult.OK) return;
				foreach (IDialogPanel panel in shown) panel.ReceiveDialogMessage(DialogMessage.OK);
				PropertyService.Save();
			}
		}

		static void AddNodes(TreeNodeCollection nodes, System.Collections.IEnumerable descriptors)
		{
			foreach (DialogPanelDescriptor d in descriptors) {
				TreeNode node = nodes.Add(d.Label);
				node.Tag = d;
				if (d.ChildDialogPanelDescriptors != null) AddNodes(node.Nodes, d.ChildDialogPanelDescriptors);
			}
		}
	}

	/// <summary>File > Exit: closes the workbench.</summary>
	public class ExitWorkbenchCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			WorkbenchSingleton.MainForm.Close();
		}
	}
}
