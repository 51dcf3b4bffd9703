using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 搜索结果：文章标题与地址，双击在浏览器中打开
	/// </summary>
	public class CollectorResultFrm : Form
	{
		public CheckBox cbKeep = new CheckBox { Text = "保持窗口", Dock = DockStyle.Bottom };
		private readonly ListView lvResults = new ListView { Name = "lvResults", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

		public CollectorResultFrm(CollectorSite site, List<UrlItem> results, bool autoClose)
		{
			Text = "搜索结果 - " + site.Name;
			ClientSize = new Size(640, 400);
			lvResults.Columns.Add("标题", 300);
			lvResults.Columns.Add("地址", 320);
			foreach (UrlItem item in results)
				lvResults.Items.Add(new ListViewItem(new[] { item.Name, item.Url }));
			lvResults.DoubleClick += delegate
			{
				if (lvResults.SelectedItems.Count > 0)
					System.Diagnostics.Process.Start(lvResults.SelectedItems[0].SubItems[1].Text);
			};
			Controls.Add(lvResults);
			Controls.Add(cbKeep);
			cbKeep.Checked = !autoClose;
		}
	}

	/// <summary>
	/// 取动态关键词：按网站关键词（标签）从动态关键词插件取词
	/// </summary>
	public class DynamicKeywordsFrm : Form
	{
		public TextBox txtKeywords = new TextBox { Name = "txtKeywords", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };

		public DynamicKeywordsFrm(CollectorSite site)
		{
			Text = "动态关键词";
			ClientSize = new Size(360, 300);
			string[] tags = (site.Keywords ?? "").Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
			txtKeywords.Lines = DynamicKeywordManager.Instance.GetKeywords(tags);
			Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(txtKeywords);
			Controls.Add(btnOK);
		}
	}

	/// <summary>
	/// 编辑自定义词库（PageSearcher.WordbookFile），关闭时保存
	/// </summary>
	public class DictForm : Form
	{
		private readonly TextBox txtWords = new TextBox { Name = "txtWords", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };

		public DictForm(CollectorSite site)
		{
			Text = "自定义词库（每行一组相关词，逗号分隔）";
			ClientSize = new Size(420, 320);
			if (File.Exists(PageSearcher.WordbookFile))
				txtWords.Text = File.ReadAllText(PageSearcher.WordbookFile, Encoding.UTF8);
			Controls.Add(txtWords);
			FormClosing += delegate
			{
				Directory.CreateDirectory(Path.GetDirectoryName(PageSearcher.WordbookFile));
				File.WriteAllText(PageSearcher.WordbookFile, txtWords.Text, Encoding.UTF8);
			};
		}
	}

	/// <summary>
	/// 新建或编辑一个自定义采集：栏目编号、名称与入口地址
	/// </summary>
	public class AddCustomForm : Form
	{
		public CustomCollector customCollector;
		private readonly TextBox txtChannelID = new TextBox { Name = "txtChannelID", Location = new Point(90, 10), Width = 300 };
		private readonly TextBox txtChannelName = new TextBox { Name = "txtChannelName", Location = new Point(90, 38), Width = 300 };
		private readonly TextBox txtUrl = new TextBox { Name = "txtUrl", Location = new Point(90, 66), Width = 300 };

		public AddCustomForm(CollectorSiteConfig config, CollectorSite site, string server) : this(config, site, server, null)
		{
		}

		public AddCustomForm(CollectorSiteConfig config, CollectorSite site, string server, CustomCollector cc)
		{
			customCollector = cc ?? new CustomCollector();
			Text = "自定义采集 - " + server;
			ClientSize = new Size(400, 130);
			Controls.Add(new Label { Text = "栏目编号", Location = new Point(10, 13), Width = 75 });
			Controls.Add(new Label { Text = "栏目名称", Location = new Point(10, 41), Width = 75 });
			Controls.Add(new Label { Text = "入口地址", Location = new Point(10, 69), Width = 75 });
			txtChannelID.Text = customCollector.ChannelID;
			txtChannelName.Text = customCollector.ChannelName;
			txtUrl.Text = customCollector.Url;
			Controls.AddRange(new Control[] { txtChannelID, txtChannelName, txtUrl });
			Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(315, 97) };
			btnOK.Click += delegate
			{
				customCollector.ChannelID = txtChannelID.Text.Trim();
				customCollector.ChannelName = txtChannelName.Text.Trim();
				customCollector.Url = txtUrl.Text.Trim();
				DialogResult = DialogResult.OK;
			};
			Controls.Add(btnOK);
		}
	}
}
