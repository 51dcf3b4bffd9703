using System.Drawing;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.SmartCollector;

namespace Valletor.SharpShooter.Blog
{
	/// <summary>
	/// 选择热词分组与每篇的链接数，得到加链接的设置（HotwordConfig）
	/// </summary>
	public class SelectHotwordsForm : Form
	{
		private readonly CheckedListBox clbGroups = new CheckedListBox { Name = "clbGroups", Dock = DockStyle.Fill, CheckOnClick = true };
		private readonly NumericUpDown numLimit = new NumericUpDown { Name = "numLimit", Dock = DockStyle.Bottom, Minimum = 1, Maximum = 100 };
		private readonly CheckBox cbSameWordOnce = new CheckBox { Name = "cbSameWordOnce", Text = "同一个词只加一次链接", Dock = DockStyle.Bottom };
		private readonly HotwordConfig config;

		/// <summary>
		/// config 为空时使用新设置，分组来自 CacheManager&lt;HotwordGroup&gt;
		/// </summary>
		public SelectHotwordsForm(HotwordConfig config)
		{
			this.config = config == null ? new HotwordConfig() : config.Clone();
			Text = "选择热词";
			ClientSize = new Size(360, 300);
			foreach (HotwordGroup group in CacheManager<HotwordGroup>.Instance.GetAll())
				clbGroups.Items.Add(group, this.config.Groups.Exists(g => g.ID == group.ID));
			clbGroups.DisplayMember = "Name";
			numLimit.Value = this.config.LimitKeywordNum;
			cbSameWordOnce.Checked = this.config.SameWordOnce;
			Button btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
			btnOK.Click += delegate
			{
				this.config.Groups = new System.Collections.Generic.List<HotwordGroup>();
				foreach (HotwordGroup group in clbGroups.CheckedItems)
					this.config.Groups.Add(group);
				this.config.LimitKeywordNum = (int)numLimit.Value;
				this.config.SameWordOnce = cbSameWordOnce.Checked;
				DialogResult = DialogResult.OK;
			};
			Controls.Add(clbGroups);
			Controls.Add(cbSameWordOnce);
			Controls.Add(numLimit);
			Controls.Add(btnOK);
		}

		public HotwordConfig HotwordConfig
		{
			get { return config; }
		}
	}
}
