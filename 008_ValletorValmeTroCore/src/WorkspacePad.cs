using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 工作区面板：显示工作区树，右键菜单取自 /ValmeTro/Workspace/ContextMenu/&lt;节点类型&gt;
    /// （IContent 节点用 ContentType），双击内容节点时由内容绑定打开视图。
    /// </summary>
    public class WorkspacePad : AbstractPadContent
    {
        TreeView tree = new TreeView();

        public WorkspacePad()
        {
            tree.Dock = DockStyle.Fill;
            tree.HideSelection = false;
            tree.Nodes.Add(CreateNode(Workspace.Instance));
            tree.Nodes[0].Expand();
            tree.NodeMouseClick += delegate(object sender, TreeNodeMouseClickEventArgs e)
            {
                if (e.Button == MouseButtons.Right)
                {
                    tree.SelectedNode = e.Node;
                    MenuService.CreateContextMenu(e.Node.Tag, "/ValmeTro/Workspace/ContextMenu/" + MenuKey(e.Node.Tag)).Show(tree, e.Location);
                }
            };
            tree.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e) { Open(e.Node.Tag as IContent); };
            Workspace.Instance.NodeAdded += delegate(IFolder parent, Node node)
            {
                TreeNode p = Find(tree.Nodes, parent);
                if (p != null)
                {
                    p.Nodes.Add(CreateNode(node));
                    p.Expand();
                }
            };
            Workspace.Instance.NodeRemoved += delegate(IFolder parent, Node node)
            {
                TreeNode t = Find(tree.Nodes, node);
                if (t != null)
                {
                    t.Remove();
                }
            };
            Workspace.Instance.NodeRefreshed += delegate(Node node)
            {
                TreeNode t = Find(tree.Nodes, node);
                if (t != null)
                {
                    t.Text = node.Name;
                }
            };
        }

        public override Control Control
        {
            get { return tree; }
        }

        static string MenuKey(object node)
        {
            IContent content = node as IContent;
            return content != null ? content.ContentType : node.GetType().Name;
        }

        static TreeNode CreateNode(Node node)
        {
            TreeNode t = new TreeNode(node.Name);
            t.Tag = node;
            t.ImageIndex = t.SelectedImageIndex = node.ImageIndex;
            IFolder folder = node as IFolder;
            if (folder != null)
            {
                foreach (Node child in folder.Children)
                {
                    t.Nodes.Add(CreateNode(child));
                }
            }
            return t;
        }

        static TreeNode Find(TreeNodeCollection nodes, object node)
        {
            foreach (TreeNode t in nodes)
            {
                if (t.Tag == node)
                {
                    return t;
                }
                TreeNode found = Find(t.Nodes, node);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// 用内容绑定为内容创建视图并在工作台中显示。
        /// </summary>
        static void Open(IContent content)
        {
            if (content == null)
            {
                return;
            }
            IContentBinding binding = ContentBindingService.GetBinding(content);
            if (binding != null)
            {
                WorkbenchSingleton.Workbench.ShowView((IViewContent)binding.CreateContent(content));
            }
        }
    }
}
