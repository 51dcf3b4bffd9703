using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Editor of a tag block: one line per field, with the text before and after its values.
	/// </summary>
	public class HtmlTagBlockControl : HtmlBlockControl
	{
		readonly DataGridView grid = new DataGridView();

		public HtmlTagBlockControl()
		{
			grid.Dock = DockStyle.Fill;
			grid.Columns.Add("Fieldname", "字段");
			grid.Columns.Add("BeginTag", "开始标记");
			grid.Columns.Add("EndTag", "结束标记");
			Controls.Add(grid);
			grid.BringToFront();
			grid.CellValueChanged += delegate { PropertyChanged(this, EventArgs.Empty); };
			grid.UserDeletedRow += delegate { PropertyChanged(this, EventArgs.Empty); };
		}

		public override void LoadBlock(HtmlBlock block, HtmlPage page)
		{
			base.LoadBlock(block, page);
			grid.Rows.Clear();
			foreach (HtmlTagBlockItem item in block.Items)
				grid.Rows[grid.Rows.Add(item.Fieldname, item.BeginTag, item.EndTag)].Tag = item;
		}

		public override void SaveBlock()
		{
			base.SaveBlock();
			grid.EndEdit();
			List<HtmlBlockItem> items = new List<HtmlBlockItem>();
			foreach (DataGridViewRow row in grid.Rows) {
				if (row.IsNewRow)
					continue;
				HtmlTagBlockItem item = row.Tag as HtmlTagBlockItem ?? new HtmlTagBlockItem();
				item.Fieldname = Convert.ToString(row.Cells[0].Value);
				item.BeginTag = Convert.ToString(row.Cells[1].Value);
				item.EndTag = Convert.ToString(row.Cells[2].Value);
				items.Add(item);
			}
			block.Items = items;
		}
	}
}
