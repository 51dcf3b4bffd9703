using System;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core.WebService;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 采集器工作区：网站与栏目的树。打开前须登记设备ID，并经授权服务确认。
	/// </summary>
	public class SmartCollectorPad : CollectorView, IValletorResPad
	{
		public const string ProductName = "SmartCollector";
		private static ValletorWorkspace workspace;
		private CollectorWorkspaceViewControl viewControl;

		/// <summary>
		/// 登记设备ID的窗体（RegisterDeviceIDForm 构造时设置）
		/// </summary>
		public static Form SetDeviceIDForm;

		public static ValletorWorkspace Workspace
		{
			get
			{
				if (workspace == null)
					workspace = new ValletorWorkspace(CollectorSetting.SiteFolder);
				return workspace;
			}
		}

		public static string DeviceID
		{
			get { return PropertyService.Get("SmartCollector.DeviceID", ""); }
			set { PropertyService.Set("SmartCollector.DeviceID", value); }
		}

		/// <summary>
		/// 设备ID已登记且授权服务有其许可记录
		/// </summary>
		public static bool IsDeviceRegistered()
		{
			if (string.IsNullOrEmpty(DeviceID))
				return false;
			try
			{
				return new AuthService().GetLicence(DeviceID, ProductName) != null;
			}
			catch (Exception ex)
			{
				LoggingService.Warn("设备ID验证失败", ex);
				return false;
			}
		}

		/// <summary>
		/// 设备已登记时为真；否则请用户登记（同 OpenOrCreate）
		/// </summary>
		public static bool CheckDevice()
		{
			if (IsDeviceRegistered())
				return true;
			OpenOrCreate();
			return false;
		}

		public static void OpenOrCreate()
		{
			if (!IsDeviceRegistered())
			{
				if (SetDeviceIDForm != null && SetDeviceIDForm.Visible)
					MessageService.ShowWarning("设备ID未能通过验证，请先完成注册。");
				else
					new RegisterDeviceIDForm().ShowDialog();
				return;
			}
			foreach (IViewContent view in WorkbenchSingleton.Workbench.ViewContentCollection)
			{
				SmartCollectorPad pad = view as SmartCollectorPad;
				if (pad != null && pad.Location == null)
				{
					pad.WorkbenchWindow.SelectWindow();
					return;
				}
			}
			WorkbenchSingleton.Workbench.ShowView(new SmartCollectorPad());
		}

		public SmartCollectorPad()
		{
			TitleName = "智能采集器";
		}

		public string Title
		{
			set { TitleName = value; }
		}

		/// <summary>
		/// 网站工作区时为该网站的位置，否则为 null（全部网站）
		/// </summary>
		public ValletorResLocation Location;

		public ValletorNamespace Namespace
		{
			get { return Workspace.Namespace; }
		}

		public void UpdateLayout()
		{
			if (viewControl != null)
				viewControl.Refresh();
		}

		/// <summary>
		/// 选中的网站节点（没有时为第一个网站）
		/// </summary>
		ValletorResNode SelectedSite
		{
			get
			{
				TreeView tree = ((CollectorWorkspaceViewControl)Control).Tree;
				TreeNode node = tree.SelectedNode;
				while (node != null && node.Parent != null)
					node = node.Parent;
				if (node == null && tree.Nodes.Count > 0)
					node = tree.Nodes[0];
				return node == null ? null : node.Tag as ValletorResNode;
			}
		}

		/// <summary>
		/// 栏目管理：编辑选中网站（含其栏目）
		/// </summary>
		public override void CmdColumnAdmin_Run(object sender, EventArgs e)
		{
			new EditSiteCommand { Owner = SelectedSite }.Run();
			UpdateLayout();
		}

		public override void CmdCustomAdmin_Run(object sender, EventArgs e)
		{
			CmdColumnAdmin_Run(sender, e);
		}

		public override void CmdWordbook_Run(object sender, EventArgs e)
		{
			ValletorResNode site = SelectedSite;
			new DictForm(site == null ? new CollectorSite() : site.Location.TagToSiteConfig()).Show();
		}

		public override Control Control
		{
			get
			{
				if (viewControl == null)
					viewControl = new CollectorWorkspaceViewControl(this);
				return viewControl;
			}
		}
	}
}
