using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// The saved web forms, one folder node per location in the object store. Double-click opens
	/// a form in the designer; the menu makes, opens and deletes forms.
	/// </summary>
	public class WebFormTreePadControl : UserControl
	{
		TreeView tree = new TreeView();

		public WebFormTreePadControl()
		{
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e) { Open(e.Node.Tag as WebForm); };
			tree.ContextMenuStrip = new ContextMenuStrip();
			tree.ContextMenuStrip.Items.Add("新建表单", null, delegate { NewForm(); });
			tree.ContextMenuStrip.Items.Add("打开", null, delegate { Open(SelectedForm); });
			tree.ContextMenuStrip.Items.Add("删除", null, delegate { Delete(SelectedForm); });
			tree.ContextMenuStrip.Items.Add("刷新", null, delegate { CacheManager<WebForm>.Instance.Reload(); FillTree(); });
			this.Controls.Add(tree);
			FillTree();
		}

		WebForm SelectedForm {
			get { return tree.SelectedNode == null ? null : tree.SelectedNode.Tag as WebForm; }
		}

		public void FillTree()
		{
			tree.Nodes.Clear();
			foreach (WebForm form in CacheManager<WebForm>.Instance.GetAll()) {
				TreeNodeCollection nodes = tree.Nodes;
				if (!string.IsNullOrEmpty(form.Location)) {
					TreeNode folder = tree.Nodes[form.Location] ?? tree.Nodes.Add(form.Location, form.Location);
					nodes = folder.Nodes;
				}
				nodes.Add(form.ID, form.Name).Tag = form;
			}
			tree.ExpandAll();
		}

		void NewForm()
		{
			WebForm form = new WebForm();
			form.Name = "新表单";
			// The new form goes to the folder of the selected node.
			TreeNode node = tree.SelectedNode;
			if (node != null && node.Tag is WebForm) {
				node = node.Parent;
			}
			form.Location = node == null ? "" : node.Name;
			CacheManager<WebForm>.Instance.Save(form);
			FillTree();
			Open(form);
		}

		void Open(WebForm form)
		{
			if (form != null) {
				WebFormEditor.OpenForm(form);
			}
		}

		void Delete(WebForm form)
		{
			if (form != null) {
				CacheManager<WebForm>.Instance.Remove(form);
				FillTree();
			}
		}
	}
}
