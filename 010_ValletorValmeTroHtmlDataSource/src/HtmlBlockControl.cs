using System;
using System.Windows.Forms;
using HtmlBlockLocation = Valletor.SharpShooter.Core.HtmlBlockLocation;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// What every block editor shows: the target table, whether rows lead to the next level, and
	/// where the block stands in the page (edited on a copy, written back by SaveBlock).
	/// </summary>
	public abstract class HtmlBlockControl : UserControl, IBlockViewControl
	{
		protected HtmlBlock block;
		protected HtmlPage page;
		protected readonly Panel top = new Panel();
		readonly TextBox txtTargetTable = new TextBox();
		readonly CheckBox cbHasNextLevel = new CheckBox();
		readonly PropertyGrid pgLocation = new PropertyGrid();

		public event EventHandler OnPropertyChanged;

		protected HtmlBlockControl()
		{
			top.Dock = DockStyle.Top;
			top.Height = 56;
			Label label = new Label();
			label.Text = "目标表";
			label.SetBounds(3, 6, 60, 18);
			txtTargetTable.SetBounds(66, 3, 160, 21);
			cbHasNextLevel.Text = "下一级";
			cbHasNextLevel.SetBounds(236, 3, 100, 24);
			top.Controls.AddRange(new Control[] { label, txtTargetTable, cbHasNextLevel });
			pgLocation.Dock = DockStyle.Left;
			pgLocation.Width = 260;
			pgLocation.ToolbarVisible = false;
			Controls.Add(pgLocation);
			Controls.Add(top);
			txtTargetTable.TextChanged += PropertyChanged;
			cbHasNextLevel.CheckedChanged += PropertyChanged;
			pgLocation.PropertyValueChanged += delegate { PropertyChanged(this, EventArgs.Empty); };
		}

		public Control Control {
			get { return this; }
		}

		protected void PropertyChanged(object sender, EventArgs e)
		{
			if (OnPropertyChanged != null)
				OnPropertyChanged(this, e);
		}

		public virtual void LoadBlock(HtmlBlock block, HtmlPage page)
		{
			this.block = block;
			this.page = page;
			txtTargetTable.Text = block.TargetTable;
			cbHasNextLevel.Checked = block.HasNextLevel;
			pgLocation.SelectedObject = block.Location.Clone();
		}

		public virtual void SaveBlock()
		{
			block.TargetTable = txtTargetTable.Text;
			block.HasNextLevel = cbHasNextLevel.Checked;
			block.Location = (HtmlBlockLocation)((HtmlBlockLocation)pgLocation.SelectedObject).Clone();
		}

		public HtmlBlock GetBlock()
		{
			return block;
		}

		protected string TargetTableText {
			get { return txtTargetTable.Text; }
		}

		/// <summary>
		/// The block's part of the page's sample content, as the location now on screen cuts it.
		/// </summary>
		protected string BlockContent {
			get { return ((HtmlBlockLocation)pgLocation.SelectedObject).GetBlock(page.Content ?? ""); }
		}
	}
}
