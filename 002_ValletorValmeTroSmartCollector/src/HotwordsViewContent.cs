using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
	/// <summary>
	/// 热词：分组（CacheManager&lt;HotwordGroup&gt;）与组中的关键词和链接地址
	/// </summary>
	public class HotwordsViewContent : AbstractViewContent, ITaskViewContent
	{
		private readonly IContent content;
		private readonly Panel panel = new Panel { Dock = DockStyle.Fill };
		private readonly ListBox lbGroups = new ListBox { Name = "lbGroups", Dock = DockStyle.Left, Width = 180, DisplayMember = "Name" };
		private readonly ListView lvItems = new ListView { Name = "lvItems", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		private readonly TextBox txtGroup = new TextBox { Name = "txtGroup", Width = 120 };
		private readonly TextBox txtKeyword = new TextBox { Name = "txtKeyword", Width = 120 };
		private readonly TextBox txtAddress = new TextBox { Name = "txtAddress", Width = 220 };

		public HotwordsViewContent(IContent content)
		{
			this.content = content;
			TitleName = "热词";
			lvItems.Columns.Add("关键词", 150);
			lvItems.Columns.Add("链接地址", 300);
			FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
			Button btnAddGroup = new Button { Name = "btnAddGroup", Text = "添加分组" };
			Button btnAddItem = new Button { Name = "btnAddItem", Text = "添加热词" };
			btnAddGroup.Click += delegate
			{
				if (txtGroup.Text.Trim() == "")
					return;
				HotwordGroup group = new HotwordGroup { Name = txtGroup.Text.Trim() };
				CacheManager<HotwordGroup>.Instance.Save(group);
				RefreshGroups();
				lbGroups.SelectedIndex = lbGroups.Items.Count - 1;
			};
			btnAddItem.Click += delegate
			{
				HotwordGroup group = lbGroups.SelectedItem as HotwordGroup;
				if (group == null || txtKeyword.Text.Trim() == "")
					return;
				group.AddItem(new HotwordItem(txtKeyword.Text.Trim(), txtAddress.Text.Trim()) { ID = System.Guid.NewGuid().ToString() });
				CacheManager<HotwordGroup>.Instance.Save(group);
				ShowItems(group);
			};
			lbGroups.SelectedIndexChanged += delegate { ShowItems(lbGroups.SelectedItem as HotwordGroup); };
			bar.Controls.AddRange(new Control[] { txtGroup, btnAddGroup, txtKeyword, txtAddress, btnAddItem });
			panel.Controls.Add(lvItems);
			panel.Controls.Add(lbGroups);
			panel.Controls.Add(bar);
			RefreshGroups();
		}

		void RefreshGroups()
		{
			lbGroups.Items.Clear();
			foreach (HotwordGroup group in CacheManager<HotwordGroup>.Instance.GetAll())
				lbGroups.Items.Add(group);
		}

		void ShowItems(HotwordGroup group)
		{
			lvItems.Items.Clear();
			if (group == null)
				return;
			foreach (HotwordItem item in group.Items)
				lvItems.Items.Add(new ListViewItem(new[] { item.Keyword, item.Address }));
		}

		public override Control Control
		{
			get { return panel; }
		}

		public IContent getContent()
		{
			return content;
		}
	}

	/// <summary>
	/// 打开热词
	/// </summary>
	public class HotwordsCommand : KeywordsCommand
	{
		protected override IContent CreateContent()
		{
			return new HotwordsContent();
		}
	}
}
