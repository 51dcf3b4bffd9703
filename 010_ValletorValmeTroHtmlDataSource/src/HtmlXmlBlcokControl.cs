using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Editor of an XPath block: root path, XML content flag and the fields (each edited in
	/// XmlBlockItemEditForm).
	/// </summary>
	public class HtmlXmlBlcokControl : HtmlBlockControl
	{
		readonly TextBox txtRootPath = new TextBox();
		readonly CheckBox cbContentIsXml = new CheckBox();
		readonly ListBox lbItems = new ListBox();
		List<HtmlBlockItem> items = new List<HtmlBlockItem>();

		public HtmlXmlBlcokControl()
		{
			Label label = new Label();
			label.Text = "根路径";
			label.SetBounds(3, 32, 60, 18);
			txtRootPath.SetBounds(66, 29, 270, 21);
			cbContentIsXml.Text = "XML内容";
			cbContentIsXml.SetBounds(346, 29, 100, 24);
			top.Controls.AddRange(new Control[] { label, txtRootPath, cbContentIsXml });

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 30;
			buttons.Controls.Add(NewButton("添加", delegate { EditItem(new HtmlXmlBlockItem(), -1); }));
			buttons.Controls.Add(NewButton("编辑", BtnEditClick));
			buttons.Controls.Add(NewButton("删除", BtnRemoveClick));
			lbItems.Dock = DockStyle.Fill;
			lbItems.DoubleClick += BtnEditClick;
			Controls.Add(lbItems);
			lbItems.BringToFront();
			Controls.Add(buttons);
			txtRootPath.TextChanged += PropertyChanged;
			cbContentIsXml.CheckedChanged += PropertyChanged;
		}

		static Button NewButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Click += click;
			return button;
		}

		public override void LoadBlock(HtmlBlock block, HtmlPage page)
		{
			base.LoadBlock(block, page);
			HtmlXmlBlock xmlBlock = (HtmlXmlBlock)block;
			txtRootPath.Text = xmlBlock.RootPath;
			cbContentIsXml.Checked = xmlBlock.ContentIsXml;
			items = new List<HtmlBlockItem>(block.Items);
			ShowItems();
		}

		public override void SaveBlock()
		{
			base.SaveBlock();
			HtmlXmlBlock xmlBlock = (HtmlXmlBlock)block;
			xmlBlock.RootPath = txtRootPath.Text;
			xmlBlock.ContentIsXml = cbContentIsXml.Checked;
			block.Items = new List<HtmlBlockItem>(items);
		}

		void ShowItems()
		{
			lbItems.Items.Clear();
			foreach (HtmlXmlBlockItem item in items)
				lbItems.Items.Add(item.Fieldname + " = " + item.Xpath);
		}

		void EditItem(HtmlXmlBlockItem item, int index)
		{
			XmlBlockItemEditForm form = new XmlBlockItemEditForm(item, page, BlockContent, txtRootPath.Text, index, TargetTableText, cbContentIsXml.Checked);
			form.OnConfirmEdit += delegate(HtmlXmlBlockItem edited, int i) {
				if (i < 0)
					items.Add(edited);
				else
					items[i] = edited;
				ShowItems();
				PropertyChanged(this, EventArgs.Empty);
			};
			form.ShowDialog(this);
		}

		void BtnEditClick(object sender, EventArgs e)
		{
			if (lbItems.SelectedIndex >= 0)
				EditItem((HtmlXmlBlockItem)items[lbItems.SelectedIndex], lbItems.SelectedIndex);
		}

		void BtnRemoveClick(object sender, EventArgs e)
		{
			if (lbItems.SelectedIndex >= 0) {
				items.RemoveAt(lbItems.SelectedIndex);
				ShowItems();
				PropertyChanged(this, EventArgs.Empty);
			}
		}
	}
}
