using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Edits the page's merge rules: each rule joins the rows of the checked blocks by index
	/// ("A+B"). The list handed in changes on OK only.
	/// </summary>
	public class BlockMergeForm : Form
	{
		readonly List<string> mergeList;
		readonly ListBox lbRules = new ListBox();
		readonly CheckedListBox clbBlocks = new CheckedListBox();

		public BlockMergeForm(List<HtmlBlock> blocks, List<string> mergeList)
		{
			this.mergeList = mergeList;
			SplitContainer split = new SplitContainer();
			lbRules.Dock = DockStyle.Fill;
			foreach (string rule in mergeList)
				lbRules.Items.Add(rule);
			clbBlocks.Dock = DockStyle.Fill;
			foreach (HtmlBlock block in blocks)
				clbBlocks.Items.Add(block.Name);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 30;
			Button btnAdd = new Button();
			btnAdd.Text = "合并";
			btnAdd.Click += BtnAddClick;
			Button btnRemove = new Button();
			btnRemove.Text = "删除";
			btnRemove.Click += delegate { if (lbRules.SelectedIndex >= 0) lbRules.Items.RemoveAt(lbRules.SelectedIndex); };
			buttons.Controls.AddRange(new Control[] { btnAdd, btnRemove });
			split.Panel1.Controls.Add(clbBlocks);
			split.Panel1.Controls.Add(buttons);
			split.Panel2.Controls.Add(lbRules);
			Dialogs.Layout(this, "合并", split, true);
		}

		void BtnAddClick(object sender, EventArgs e)
		{
			if (clbBlocks.CheckedItems.Count < 2)
				return;
			List<string> names = new List<string>();
			foreach (object name in clbBlocks.CheckedItems)
				names.Add(name.ToString());
			lbRules.Items.Add(string.Join("+", names.ToArray()));
		}

		protected override void OnClosed(EventArgs e)
		{
			if (DialogResult == DialogResult.OK) {
				mergeList.Clear();
				foreach (object rule in lbRules.Items)
					mergeList.Add(rule.ToString());
			}
			base.OnClosed(e);
		}
	}
}
