using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 视图顶部的共用工具栏：把视图的工具栏固定在顶部
	/// </summary>
	public class TopSharedControl
	{
		public static readonly TopSharedControl Instance = new TopSharedControl();
		public readonly TopToolBar TopToolBar = new TopToolBar();
	}

	public class TopToolBar
	{
		public void FixToolStrip(ToolStrip toolStrip)
		{
			toolStrip.Dock = DockStyle.Top;
			toolStrip.GripStyle = ToolStripGripStyle.Hidden;
		}
	}

	/// <summary>
	/// 工具栏图标（空白占位）
	/// </summary>
	public static class IconBarResourceService
	{
		public static readonly ImageList icons = CreateIcons();

		static ImageList CreateIcons()
		{
			ImageList list = new ImageList { ImageSize = new Size(16, 16) };
			for (int i = 0; i < 8; i++)
				list.Images.Add(new Bitmap(16, 16));
			return list;
		}
	}

	/// <summary>
	/// 工具栏上可点击的文字
	/// </summary>
	public class ScToolbarTextItem : ToolStripButton
	{
		public ScToolbarTextItem()
		{
			DisplayStyle = ToolStripItemDisplayStyle.Text;
		}
	}

	/// <summary>
	/// 界面文字表：每行“键=文字”，键为“节.名”或“节.Resource.名”
	/// </summary>
	public class Language
	{
		private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

		public Language(string file)
		{
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
				{
					int i = line.IndexOf('=');
					if (i > 0)
						texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
				}
			}
		}

		public string GetActiveTranslation(string key)
		{
			string text;
			return texts.TryGetValue(key, out text) ? text : key;
		}

		public string GetActiveTranslation(string section, string key)
		{
			return GetActiveTranslation(section + "." + key);
		}

		public string GetActiveTranslation(string section, string kind, string key)
		{
			return GetActiveTranslation(section + "." + kind + "." + key);
		}
	}

	/// <summary>
	/// 关键词界面的项目：文字表 trans.cfg 所在目录
	/// </summary>
	public class KeywordsProjectBrowser
	{
		private readonly string folder;
		public KeywordsProjectHandler currentProjectHandler;

		public KeywordsProjectBrowser(string folder)
		{
			this.folder = folder;
			currentProjectHandler = new KeywordsProjectHandler(new Language(Path.Combine(folder, "trans.cfg")));
		}

		/// <summary>
		/// 写出默认的文字表并载入
		/// </summary>
		public void LoadTranslator()
		{
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "trans.cfg");
			File.WriteAllText(file, "KeywordsView=KeywordsView\r\nKeywordsView.frontlabel=关键词数据\r\nKeywordsView.Resource.filter=过滤\r\nMisc.selectall=全部关键词\r\n", Encoding.UTF8);
			currentProjectHandler = new KeywordsProjectHandler(new Language(file));
		}
	}

	public class KeywordsProjectHandler
	{
		public readonly Language Language;

		public KeywordsProjectHandler(Language language)
		{
			Language = language;
		}
	}

	/// <summary>
	/// 关键词词库（SQLite 表 dict）
	/// </summary>
	public class DataDictFactory
	{
		public static readonly DataDictFactory Current = new DataDictFactory();

		public string FileName
		{
			get
			{
				Directory.CreateDirectory(CollectorSetting.DataFolder);
				string file = Path.Combine(CollectorSetting.DataFolder, "dict.db");
				SqLiteHelper.ExecuteNonQuery(file, "create table if not exists dict(hot integer, k text, addtime datetime, lastpick datetime)");
				return file;
			}
		}

		public int ExecuteNonQuery(string sql)
		{
			return SqLiteHelper.ExecuteNonQuery(FileName, sql);
		}

		public List<string> GetKeywords()
		{
			List<string> keywords = new List<string>();
			foreach (System.Data.DataRow row in SqLiteHelper.GetTable(FileName, "select distinct k from dict order by k").Rows)
				keywords.Add(Convert.ToString(row["k"]));
			return keywords;
		}

		/// <summary>
		/// 词的热度之和
		/// </summary>
		public long GetHot(string keyword)
		{
			System.Data.DataTable table = SqLiteHelper.GetTable(FileName, "select sum(hot) as hot from dict where k = ?", keyword);
			object hot = table.Rows.Count == 0 ? null : table.Rows[0]["hot"];
			return hot == null || hot is DBNull ? 0 : Convert.ToInt64(hot);
		}
	}

	/// <summary>
	/// 添加关键词到词库：关键词（每行一个）、最后使用时间与有效天数
	/// </summary>
	public class AddKeywordsDialog : Form
	{
		public TextBox txtKeyword = new TextBox { Name = "txtKeyword", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
		public DateTimePicker lastPick = new DateTimePicker { Name = "lastPick", Dock = DockStyle.Bottom };
		public int validDays = 30;

		public AddKeywordsDialog()
		{
			Text = "添加关键词";
			ClientSize = new Size(320, 260);
			Button btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(txtKeyword);
			Controls.Add(lastPick);
			Controls.Add(btnOK);
		}
	}

	/// <summary>
	/// 目录搜索：收集关键词，双击在目录网站中搜索
	/// </summary>
	public class DmozSearchViewControl : AbstractViewContent
	{
		public static string SearchUrl = "http://www.dmoz.org/search?q=";
		private static DmozSearchViewControl current;
		private readonly ListView lvKeywords = new ListView { Dock = DockStyle.Fill, View = View.List };

		public DmozSearchViewControl()
		{
			TitleName = "目录搜索";
			lvKeywords.DoubleClick += delegate
			{
				if (lvKeywords.SelectedItems.Count > 0)
					System.Diagnostics.Process.Start(SearchUrl + Webutil.UrlEncode(lvKeywords.SelectedItems[0].Text));
			};
		}

		public static DmozSearchViewControl Current
		{
			get
			{
				if (current == null || !WorkbenchSingleton.Workbench.ViewContentCollection.Contains(current))
				{
					current = new DmozSearchViewControl();
					WorkbenchSingleton.Workbench.ShowView(current);
				}
				return current;
			}
		}

		public static void AddKeyword(KeywordInfo info)
		{
			if (info != null)
				Current.lvKeywords.Items.Add(info.Keyword);
		}

		public override Control Control
		{
			get { return lvKeywords; }
		}
	}
}
