using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 自动采集监视：状态、下次运行时间、运行记录，以及运行、定时、暂停、停止与选择栏目
	/// </summary>
	public class TaskViewControl : UserControl
	{
		private readonly ListView lvLog = new ListView { Name = "lvLog", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		private readonly ToolStrip toolStrip = new ToolStrip();
		private readonly ToolStripLabel lblStatus = new ToolStripLabel { Name = "lblStatus" };
		private readonly ToolStripComboBox cbSites = new ToolStripComboBox { Name = "cbSites", DropDownStyle = ComboBoxStyle.DropDownList };

		public TaskViewControl()
		{
			TaskManager manager = TaskManager.Instance;
			lvLog.Columns.Add("时间", 140);
			lvLog.Columns.Add("任务", 220);
			lvLog.Columns.Add("结果", 260);
			// 采集与发布须已登记设备
			toolStrip.Items.Add(new ToolStripButton("立即运行", null, delegate { if (SmartCollectorPad.CheckDevice()) manager.Run(); }) { Name = "btnRun" });
			toolStrip.Items.Add(new ToolStripButton("定时运行", null, delegate { if (SmartCollectorPad.CheckDevice()) manager.Reset(); }) { Name = "btnReset" });
			toolStrip.Items.Add(new ToolStripButton("暂停", null, delegate { manager.Pause(); }) { Name = "btnPause" });
			toolStrip.Items.Add(new ToolStripButton("停止", null, delegate { manager.Stop(); }) { Name = "btnStop" });
			toolStrip.Items.Add(new ToolStripSeparator());
			toolStrip.Items.Add(cbSites);
			toolStrip.Items.Add(new ToolStripButton("选择栏目", null, delegate { if (SmartCollectorPad.CheckDevice()) SelectColumns(); }) { Name = "btnColumns" });
			toolStrip.Items.Add(lblStatus);
			cbSites.DropDown += delegate { FillSites(); };
			Controls.Add(lvLog);
			Controls.Add(toolStrip);
			manager.OnStatusChanged += delegate
			{
				if (IsHandleCreated)
					BeginInvoke(new MethodInvoker(RefreshStatus));
			};
			manager.monitor = this;
			RefreshStatus();
		}

		public void AddLog(ListViewItem li)
		{
			if (li.ListView == null)
				lvLog.Items.Insert(0, li);
		}

		public void RefreshStatus()
		{
			TaskManager manager = TaskManager.Instance;
			lblStatus.Text = manager.Status + " " + manager.NextRunTimeString + "  栏目:" + manager.Config.Columns.Count;
		}

		void FillSites()
		{
			cbSites.Items.Clear();
			if (!Directory.Exists(CollectorSetting.SiteFolder))
				return;
			foreach (string file in Directory.GetFiles(CollectorSetting.SiteFolder, "*.xml"))
				cbSites.Items.Add(new CollectorSite(file).Name);
		}

		/// <summary>
		/// 为所选网站选择自动采集的栏目
		/// </summary>
		void SelectColumns()
		{
			CollectorSite site = cbSites.SelectedItem == null ? null : Publisher.FindSite((string)cbSites.SelectedItem);
			if (site == null)
				return;
			var columns = BatchCreateColumnForm.SelectColumn(site);
			if (columns == null)
				return;
			TaskConfig config = TaskManager.Instance.Config;
			config.Columns.RemoveAll(c => c.Domain == site.Name);
			config.Columns.AddRange(columns);
			config.Save();
			RefreshStatus();
		}
	}
}

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 打开自动采集监视
	/// </summary>
	public class TaskMonitorCommand : ICSharpCode.Core.AbstractMenuCommand
	{
		public override void Run()
		{
			if (SmartCollectorPad.CheckDevice())
				TaskManager.Instance.ShowMonitor();
		}
	}
}
