using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Blog
{
	/// <summary>
	/// 博客文章列表；右键菜单来自 ContextMenuPath，菜单命令的 Owner 为本控件。
	/// </summary>
	public class BlogDocumentListViewControl : UserControl
	{
		public const string ContextMenuPath = "/SharpShooter/Blog/DocumentList/ContextMenu";
		private readonly ListView lvDocuments = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };

		public BlogDocumentListViewControl()
		{
			lvDocuments.Columns.Add("标题", 300);
			lvDocuments.MouseUp += delegate(object sender, MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Right)
				{
					ContextMenuStrip menu = new ContextMenuStrip();
					menu.Items.AddRange(MenuService.CreateMenuItems(this, ContextMenuPath));
					menu.Show(lvDocuments, e.Location);
				}
			};
			Controls.Add(lvDocuments);
			foreach (BlogDocument doc in CacheManager<BlogDocument>.Instance.GetAll())
			{
				lvDocuments.Items.Add(new ListViewItem(doc.Title) { Tag = doc });
			}
		}

		public List<BlogDocument> SelectedDocuments
		{
			get
			{
				List<BlogDocument> docs = new List<BlogDocument>();
				foreach (ListViewItem item in lvDocuments.SelectedItems)
					docs.Add((BlogDocument)item.Tag);
				return docs;
			}
		}
	}
}
