/*
 * Builds a navigator pad with a tree of categories and function items in the upper panel and a
 * help page in the lower panel. LoadNaviagatorContianer rebuilds the tree from a Contianer and
 * stores each FunctionItem in its node's Tag, so a click can run that item. Links followed in the
 * help browser open in a separate workbench browser view instead.
 */
using System;
using System.Windows.Forms;
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.BrowserDisplayBinding;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of NavigatorPadControl.
	/// </summary>
	public partial  class NavigatorPadControl : UserControl
	{
		TreeView treeView;
		
		public NavigatorPadControl(string helppageUrl)
		{			
			InitializeComponent();				
			try
			{
				// Errors are swallowed so that a failed translation does not stop the pad from
				// being built.
				ResourceTranslateService.Translate(this);
			}catch{}
			
			
			treeView = new TreeView();
			treeView.ImageList = this.imageList1;
			treeView.Dock = DockStyle.Fill;					
			treeView.HideSelection = false;
			treeView.NodeMouseClick += treeView_NodeMouseClick;
			
			this.splitContainer1.Panel1.Controls.Add(treeView);	
			
			webBrowser1.Navigate(helppageUrl);
			webBrowser1.Navigating+=webBrowser1_Navigating;
		}

		void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			FunctionItem func = e.Node.Tag as FunctionItem;
			if(func != null)
			{
				func.Do();
			}
		}

		void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// Cancelling keeps the small help panel on its page, and the requested URL opens in a
			// new BrowserPane in the workbench instead.
			e.Cancel = true;
			
			WorkbenchSingleton.Workbench.ShowView(new BrowserPane(e.Url));
		}
		

		public void LoadNaviagatorContianer(Contianer contianer)
		{
			treeView.Nodes.Clear();
			
			String[] categores = contianer.GetCategories();
			foreach(String category in categores)
			{
				TreeNode catNode = treeView.Nodes.Add(category);
				catNode.ImageIndex = -1;
				catNode.SelectedImageIndex = -1;
				
				AddSubs(catNode,  contianer.GetFunctions(category));
			}
			
			treeView.ExpandAll();
		}
		
		public void AddSubs(TreeNode parent, FunctionItem [] items)
		{
			foreach(FunctionItem item in items)
			{
				int imageIndex = -1;
				
				if(item.Icon != null)
				{
					// Each icon is appended under the item's Id, and its index is taken as the
					// last position. Reloading a container therefore adds the icons again rather
					// than reusing earlier entries. Items without an icon keep index -1.
					imageList1.Images.Add(item.Id,item.Icon);
					imageIndex = imageList1.Images.Count-1;
				}
				
				TreeNode itemNode = parent.Nodes.Add(item.Id,item.Name);
				itemNode.SelectedImageIndex = imageIndex;
				itemNode.ImageIndex = imageIndex;
				itemNode.Tag = item;
				
				// The recursion walks the whole sub-item tree, so each level of FunctionItem
				// nesting becomes one level of tree nodes.
				AddSubs(itemNode,item.GetSubItems().ToArray());
			}
		}
		
		private Object SelectedNode
		{
			get
			{
				if(treeView.SelectedNode != null)
				{
					return treeView.SelectedNode.Tag;
				}
				
				return null;
			}
		}
		
	}
}
