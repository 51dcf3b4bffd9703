using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.ValmeTro.SmartCollector
{
	public static class WinUtils
	{
		public static void MsgBox(string text, string caption)
		{
			MessageBox.Show(text, caption);
		}

		public static DialogResult DialogResult(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}

		/// <summary>
		/// 打开的工作台
		/// </summary>
		public static IEnumerable<Valletor.ValmeTro.Workbench.ValmeTroWorkbench> Workbenches
		{
			get
			{
				if (WorkbenchSingleton.Workbench != null)
					yield return new Valletor.ValmeTro.Workbench.ValmeTroWorkbench(WorkbenchSingleton.Workbench);
			}
		}
	}

	/// <summary>
	/// 采集器视图的管理命令：栏目、自定义采集与词库
	/// </summary>
	public abstract class CollectorView : AbstractViewContent
	{
		public abstract void CmdColumnAdmin_Run(object sender, System.EventArgs e);
		public abstract void CmdCustomAdmin_Run(object sender, System.EventArgs e);
		public abstract void CmdWordbook_Run(object sender, System.EventArgs e);
	}
}

namespace Valletor.ValmeTro.Workbench
{
	public class ValmeTroWorkbench
	{
		private readonly IWorkbench workbench;

		public ValmeTroWorkbench(IWorkbench workbench)
		{
			this.workbench = workbench;
		}

		public IViewContent ActiveContent
		{
			get { return workbench.ActiveContent; }
		}
	}
}
