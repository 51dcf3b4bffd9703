using System;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 采集日志：采集与发布失败的记录（ps_error_log），新的在前
	/// </summary>
	public class LogViewContent : AbstractViewContent, ITaskViewContent
	{
		private readonly IContent content;
		private readonly ListView lvLog = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

		public LogViewContent(IContent content)
		{
			this.content = content;
			TitleName = "采集日志";
			lvLog.Columns.Add("时间", 140);
			lvLog.Columns.Add("类别", 80);
			lvLog.Columns.Add("原因", 500);
			RedrawContent();
		}

		public override Control Control
		{
			get { return lvLog; }
		}

		public override void RedrawContent()
		{
			lvLog.Items.Clear();
			DataTable table = SqLiteHelper.GetTable(DbFactory.GetDbFileName(), "select logdate, category, message from ps_error_log order by id desc");
			foreach (DataRow row in table.Rows)
			{
				ListViewItem item = new ListViewItem(Convert.ToString(row["logdate"]));
				item.SubItems.Add(Convert.ToString(row["category"]));
				item.SubItems.Add(Convert.ToString(row["message"]));
				lvLog.Items.Add(item);
			}
		}

		public IContent getContent()
		{
			return content;
		}
	}

	/// <summary>
	/// 打开采集日志
	/// </summary>
	public class LogCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			if (SmartCollectorPad.CheckDevice())
				Show();
		}

		public static void Show()
		{
			LogContent content = new LogContent();
			WorkbenchSingleton.Workbench.ShowView((IViewContent)ContentBindingService.GetBinding(content).CreateContent(content));
		}
	}
}
