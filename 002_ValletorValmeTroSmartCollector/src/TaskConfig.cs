using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.SmartCollector
{
	public enum TaskStatus
	{
		Stopped,
		Waiting,
		Running,
		Paused
	}

	public delegate void TaskEventHandler(TaskManager sender, TaskStatus status);

	/// <summary>
	/// 自动采集设置：每天运行的时间与要采集的栏目，存在 data/task.xml
	/// </summary>
	public class TaskConfig
	{
		/// <summary>
		/// 每天运行的时刻，默认 18 点整
		/// </summary>
		[XmlIgnore]
		public TimeSpan RunTime = new TimeSpan(18, 0, 0);
		public List<SiteColumn> Columns = new List<SiteColumn>();

		public string RunTimeText
		{
			get { return RunTime.ToString(); }
			set { RunTime = TimeSpan.Parse(value); }
		}

		static string FileName
		{
			get { return Path.Combine(CollectorSetting.DataFolder, "task.xml"); }
		}

		public static TaskConfig Load()
		{
			if (!File.Exists(FileName))
				return new TaskConfig();
			using (StreamReader sr = new StreamReader(FileName, Encoding.UTF8))
			{
				return (TaskConfig)new XmlSerializer(typeof(TaskConfig)).Deserialize(sr);
			}
		}

		public void Save()
		{
			Directory.CreateDirectory(CollectorSetting.DataFolder);
			using (StreamWriter sw = new StreamWriter(FileName, false, Encoding.UTF8))
			{
				new XmlSerializer(typeof(TaskConfig)).Serialize(sw, this);
			}
		}
	}
}
