using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// The web-form designer: the form's parts in a tree (the form itself, its scripts, submit
	/// action, fields and data getters), the selected part's settings in a property grid, and a
	/// browser to try the form in. Field and action kinds are those WebForm lists for XML.
	/// </summary>
	public class WebFormEditor : UserControl
	{
		WebForm form;
		TreeView tree = new TreeView();
		PropertyGrid grid = new PropertyGrid();
		WebBrowser browser = new ShooterWebBrowser();
		ToolStripDropDownButton addButton = new ToolStripDropDownButton("添加");

		/// <summary>
		/// Opens the form in a designer document of the workbench.
		/// </summary>
		public static void OpenForm(WebForm form)
		{
			WorkbenchSingleton.Workbench.ShowView(new WebFormViewContent(new WebFormContent(form)));
		}

		public WebFormEditor(WebForm form)
		{
			this.form = form;

			SplitContainer outer = new SplitContainer();
			outer.Dock = DockStyle.Fill;
			SplitContainer left = new SplitContainer();
			left.Dock = DockStyle.Fill;
			left.Orientation = Orientation.Horizontal;
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.AfterSelect += delegate { grid.SelectedObject = tree.SelectedNode == null ? null : tree.SelectedNode.Tag; };
			tree.NodeMouseDoubleClick += tree_NodeMouseDoubleClick;
			grid.Dock = DockStyle.Fill;
			grid.PropertyValueChanged += delegate { OnChanged(); };
			left.Panel1.Controls.Add(tree);
			left.Panel2.Controls.Add(grid);
			browser.Dock = DockStyle.Fill;
			outer.Panel1.Controls.Add(left);
			outer.Panel2.Controls.Add(browser);

			ToolStrip tools = new ToolStrip();
			foreach (XmlIncludeAttribute include in typeof(WebForm).GetCustomAttributes(typeof(XmlIncludeAttribute), false)) {
				if (typeof(Field).IsAssignableFrom(include.Type) || typeof(Action).IsAssignableFrom(include.Type)) {
					Type type = include.Type;
					addButton.DropDownItems.Add(type.Name, null, delegate { AddPart(Activator.CreateInstance(type)); });
				}
			}
			addButton.DropDownItems.Add("ScriptItem", null, delegate { AddPart(new ScriptItem()); });
			foreach (HtmlDocumentDataGetter getter in HtmlDocumentDataGetterDoozer.DataGetters) {
				HtmlDocumentDataGetter prototype = getter;
				addButton.DropDownItems.Add(prototype.Name, null, delegate {
					HtmlDocumentDataGetter g = prototype.NewInstance();
					if (g.ShowEditor()) {
						AddPart(g);
					}
				});
			}
			tools.Items.Add(addButton);
			tools.Items.Add("删除", null, delegate { RemovePart(); });
			tools.Items.Add("运行", null, delegate { RunForm(); });

			this.Controls.Add(outer);
			this.Controls.Add(tools);
			FillTree();
		}

		public event EventHandler Changed;

		void OnChanged()
		{
			if (Changed != null) {
				Changed(this, EventArgs.Empty);
			}
		}

		void FillTree()
		{
			tree.Nodes.Clear();
			TreeNode root = Add(tree.Nodes, "表单", form);
			Add(root.Nodes, "启动脚本", form.StartScript);
			Add(root.Nodes, "提交动作", form.SubmitAction);
			Add(root.Nodes, "提交脚本", form.SubmitScript);
			AddList(root, "预运行脚本", form.PreScriptItems);
			AddList(root, "字段", form.Fields);
			AddList(root, "数据提取", form.DataGetters);
			tree.ExpandAll();
		}

		static TreeNode Add(TreeNodeCollection nodes, string text, object tag)
		{
			TreeNode node = nodes.Add(tag == null ? text + " (无)" : text);
			node.Tag = tag;
			return node;
		}

		static void AddList(TreeNode root, string text, IList items)
		{
			TreeNode node = root.Nodes.Add(text);
			foreach (object item in items) {
				Add(node.Nodes, item.GetType().Name, item).ToolTipText = item.ToString();
			}
		}

		void AddPart(object part)
		{
			if (part is Field) {
				form.Fields.Add((Field)part);
			} else if (part is Action) {
				form.SubmitAction = (Action)part;
			} else if (part is ScriptItem) {
				form.PreScriptItems.Add((ScriptItem)part);
			} else if (part is HtmlDocumentDataGetter) {
				form.DataGetters.Add((HtmlDocumentDataGetter)part);
			}
			FillTree();
			OnChanged();
		}

		void RemovePart()
		{
			if (tree.SelectedNode == null || tree.SelectedNode.Tag == null) {
				return;
			}
			object part = tree.SelectedNode.Tag;
			form.Fields.Remove(part as Field);
			form.PreScriptItems.Remove(part as ScriptItem);
			form.DataGetters.Remove(part as HtmlDocumentDataGetter);
			if (part == form.SubmitAction) {
				form.SubmitAction = null;
			}
			FillTree();
			OnChanged();
		}

		void tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			HtmlDocumentDataGetter getter = e.Node.Tag as HtmlDocumentDataGetter;
			if (getter != null && getter.ShowEditor()) {
				FillTree();
				OnChanged();
			}
		}

		/// <summary>
		/// Tries a copy of the form in this editor's browser, with no data given.
		/// </summary>
		void RunForm()
		{
			WebFormRunner runner = new WebFormRunner((WebForm)form.Clone(), new WebFormData(), browser);
			runner.Run(WebRunnerOption.Instance.LoginTimeout, true);
			ConsoleService.Instance.PrintLine("日志", runner.Successed ? "[表单运行成功]" : "[表单运行失败]");
		}
	}
}
