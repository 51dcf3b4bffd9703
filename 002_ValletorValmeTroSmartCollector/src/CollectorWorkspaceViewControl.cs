using System;
using System.Windows.Forms;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 网站与栏目的树：网站节点的右键菜单来自 /ValmeTro/SmartCollector/Workspace/ContextMenu，
	/// 双击栏目打开采集窗口。
	/// </summary>
	public class CollectorWorkspaceViewControl : UserControl
	{
		public const string ContextMenuPath = "/ValmeTro/SmartCollector/Workspace/ContextMenu";
		public const string RootMenuPath = "/ValmeTro/SmartCollector/Workspace/RootMenu";
		private readonly TreeView tvSites = new TreeView();
		private readonly SmartCollectorPad pad;

		public CollectorWorkspaceViewControl() : this(null)
		{
		}

		public CollectorWorkspaceViewControl(SmartCollectorPad pad)
		{
			this.pad = pad;
			tvSites.Dock = DockStyle.Fill;
			tvSites.NodeMouseClick += tvSites_NodeMouseClick;
			tvSites.NodeMouseDoubleClick += tvSites_NodeMouseDoubleClick;
			tvSites.MouseUp += delegate(object sender, MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Right && tvSites.GetNodeAt(e.Location) == null && SmartCollectorPad.CheckDevice())
				{
					ContextMenuStrip menu = new ContextMenuStrip();
					menu.Items.AddRange(MenuService.CreateMenuItems(null, RootMenuPath));
					menu.Closed += delegate { Refresh(); };
					menu.Show(tvSites, e.Location);
				}
			};
			Controls.Add(tvSites);
			Refresh();
		}

		public TreeView Tree
		{
			get { return tvSites; }
		}

		public override void Refresh()
		{
			tvSites.BeginUpdate();
			tvSites.Nodes.Clear();
			ValletorNamespace ns = SmartCollectorPad.Workspace.Namespace;
			ValletorResFolder sites = ns.Nodes[ns.Metas.ExistsIndex("m_sites")] as ValletorResFolder;
			foreach (ValletorResNode node in sites.Nodes)
			{
				if (pad != null && pad.Location != null && pad.Location.SingleGuid != node.Location.SingleGuid)
					continue;
				TreeNode siteNode = new TreeNode(node.Label) { Tag = node };
				SiteConfig site = node.Location.TagToSiteConfig();
				foreach (SiteColumn column in site.Columns)
				{
					siteNode.Nodes.Add(new TreeNode(column.Name) { Tag = column });
				}
				tvSites.Nodes.Add(siteNode);
			}
			tvSites.ExpandAll();
			tvSites.EndUpdate();
			base.Refresh();
		}

		void tvSites_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			tvSites.SelectedNode = e.Node;
			if (e.Button != MouseButtons.Right || !SmartCollectorPad.CheckDevice())
				return;
			SiteColumn column = e.Node.Tag as SiteColumn;
			if (e.Button == MouseButtons.Right && column != null)
			{
				SiteConfig site = ((ValletorResNode)e.Node.Parent.Tag).Location.TagToSiteConfig();
				ContextMenuStrip menu = new ContextMenuStrip();
				menu.Items.Add("采集", null, delegate { OpenCollectorRunner(site, column); });
				menu.Items.Add("更多选项", null, delegate { OpenColumnConfigForm(site, column); });
				menu.Show(tvSites, e.Location);
			}
			else if (e.Button == MouseButtons.Right && e.Node.Tag is ValletorResNode)
			{
				ContextMenuStrip menu = new ContextMenuStrip();
				menu.Items.AddRange(MenuService.CreateMenuItems(e.Node.Tag, ContextMenuPath));
				menu.Closed += delegate { Refresh(); };
				menu.Show(tvSites, e.Location);
			}
		}

		void tvSites_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			SiteColumn column = e.Node.Tag as SiteColumn;
			if (column != null && SmartCollectorPad.CheckDevice())
				OpenCollectorRunner(((ValletorResNode)e.Node.Parent.Tag).Location.TagToSiteConfig(), column);
		}

		/// <summary>
		/// 打开栏目的采集窗口
		/// </summary>
		public static CollectorRunner OpenCollectorRunner(CollectorSite site, SiteColumn column)
		{
			ColumnConfig config = column.LoadConfig(site);
			if (config == null)
			{
				MessageService.ShowWarning("栏目 " + column.Name + " 没有采集配置：" + column.ConfigLocation);
				return null;
			}
			CollectControlCommands.LastCollectorSite = site.Name;
			CollectorRunner runner = new CollectorRunner(config, site);
			runner.Text = site.Name + " - " + column.Name;
			runner.Show();
			return runner;
		}

		/// <summary>
		/// 栏目的更多选项；确定后保存栏目配置与网站（从博客取来的栏目、自定义采集）
		/// </summary>
		public static void OpenColumnConfigForm(CollectorSite site, SiteColumn column)
		{
			ColumnConfig config = site.GetColumnConfigByName(column.Name);
			using (ColumnConfigForm form = new ColumnConfigForm(site, config))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					column.SaveConfig(form.Config);
					SiteConfig siteConfig = site as SiteConfig;
					if (siteConfig != null)
						siteConfig.SaveToDisk("m_site_" + siteConfig.ID, "m_site", SmartCollectorPad.Workspace.Namespace.DataDirectory);
				}
			}
		}

		/// <summary>
		/// 比较本地与服务器上推荐关键词文件的哈希
		/// </summary>
		public void GetRecommendFileHash()
		{
			string local = RecommendManager.Instance.GetLocalHashCode();
			string remote = RecommendManager.Instance.GetRemoteHashCode();
			MessageService.ShowMessage("本地：" + local + "\r\n服务器：" + remote + "\r\n" + (local == remote ? "推荐关键词文件已是最新。" : "推荐关键词文件需要更新。"));
		}
	}

	public static class CollectControlCommands
	{
		/// <summary>
		/// 上次采集的网站名，保存在设置中
		/// </summary>
		public static string LastCollectorSite
		{
			get { return PropertyService.Get("SmartCollector.LastCollectorSite", ""); }
			set { PropertyService.Set("SmartCollector.LastCollectorSite", value); }
		}

		/// <summary>
		/// 上次采集的网站已删除时清除记录
		/// </summary>
		public static void CheckLastCollectorSite()
		{
			if (LastCollectorSite != "" && Publisher.FindSite(LastCollectorSite) == null)
				LastCollectorSite = "";
		}
	}
}
