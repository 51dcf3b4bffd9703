using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Editor of a page that is no content page: its URL templates, sample page, encoding,
	/// history flag and its blocks.
	/// </summary>
	public class HtmlListPageViewControl : UserControl, IViewControl
	{
		HtmlPageViewContent viewContent;
		readonly ListBox lbUrls = new ListBox();
		readonly TextBox txtSampleUrl = new TextBox();
		readonly ComboBox cbEncoding = new ComboBox();
		readonly CheckBox cbRecordHistroy = new CheckBox();
		readonly TabControl tcBlocks = new TabControl();

		public HtmlListPageViewControl(HtmlPageViewContent viewContent)
		{
			this.viewContent = viewContent;
			HtmlPage page = viewContent.Page;

			Panel top = new Panel();
			top.Dock = DockStyle.Top;
			top.Height = 150;
			lbUrls.SetBounds(3, 3, 480, 90);
			foreach (string url in page.Urls)
				lbUrls.Items.Add(url);
			top.Controls.Add(lbUrls);
			Button[] buttons = { NewButton("添加", BtnAddUrlClick), NewButton("编辑", BtnEditUrlClick), NewButton("删除", BtnRemoveUrlClick) };
			for (int i = 0; i < buttons.Length; i++) {
				buttons[i].SetBounds(490, 3 + i * 28, 75, 23);
				top.Controls.Add(buttons[i]);
			}
			txtSampleUrl.SetBounds(3, 98, 480, 21);
			txtSampleUrl.Text = page.SampleUrl;
			Button btnRefresh = NewButton("刷新", BtnRefreshClick);
			btnRefresh.SetBounds(490, 97, 75, 23);
			cbEncoding.SetBounds(3, 124, 120, 21);
			cbEncoding.Items.AddRange(new object[] { "gb2312", "utf-8", "unicode" });
			cbEncoding.Text = page.Encoding;
			cbRecordHistroy.SetBounds(130, 122, 200, 24);
			cbRecordHistroy.Text = "记录历史";
			cbRecordHistroy.Checked = page.RecordHistroy;
			top.Controls.AddRange(new Control[] { txtSampleUrl, btnRefresh, cbEncoding, cbRecordHistroy });

			tcBlocks.Dock = DockStyle.Fill;
			foreach (HtmlBlock block in page.Blocks) {
				IBlockViewControl bvc = block.GetViewControl();
				bvc.LoadBlock(block, page);
				bvc.OnPropertyChanged += PropertyChanged;
				TabPage tab = new TabPage(block.Name);
				bvc.Control.Dock = DockStyle.Fill;
				tab.Controls.Add(bvc.Control);
				tcBlocks.TabPages.Add(tab);
			}
			Controls.Add(tcBlocks);
			Controls.Add(top);

			txtSampleUrl.TextChanged += PropertyChanged;
			cbEncoding.TextChanged += PropertyChanged;
			cbRecordHistroy.CheckedChanged += PropertyChanged;
		}

		static Button NewButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Click += click;
			return button;
		}

		public HtmlPageViewContent ViewContent {
			get { return viewContent; }
		}

		void PropertyChanged(object sender, EventArgs e)
		{
			viewContent.IsDirty = true;
		}

		public void Save()
		{
			HtmlPage page = viewContent.Page;
			page.Urls.Clear();
			foreach (object url in lbUrls.Items)
				page.Urls.Add(url.ToString());
			page.SampleUrl = txtSampleUrl.Text;
			page.Encoding = cbEncoding.Text;
			page.RecordHistroy = cbRecordHistroy.Checked;
			foreach (HtmlBlock block in page.Blocks)
				block.GetViewControl().SaveBlock();
		}

		void BtnAddUrlClick(object sender, EventArgs e)
		{
			NewUrlForm frm = new NewUrlForm();
			if (frm.ShowDialog() == DialogResult.OK && frm.Url.Trim() != "") {
				lbUrls.Items.Add(frm.Url);
				PropertyChanged(sender, e);
			}
		}

		void BtnEditUrlClick(object sender, EventArgs e)
		{
			if (lbUrls.SelectedItem == null)
				return;
			NewUrlForm frm = new NewUrlForm();
			frm.Url = lbUrls.SelectedItem.ToString();
			if (frm.ShowDialog() == DialogResult.OK) {
				lbUrls.Items[lbUrls.SelectedIndex] = frm.Url;
				PropertyChanged(sender, e);
			}
		}

		void BtnRemoveUrlClick(object sender, EventArgs e)
		{
			if (lbUrls.SelectedItem != null) {
				lbUrls.Items.Remove(lbUrls.SelectedItem);
				PropertyChanged(sender, e);
			}
		}

		void BtnRefreshClick(object sender, EventArgs e)
		{
			try {
				viewContent.Page.Content = viewContent.Page.GetDataReader().getContent(txtSampleUrl.Text, cbEncoding.Text);
				PropertyChanged(sender, e);
			} catch (Exception ex) {
				ICSharpCode.Core.MessageService.ShowMessage(ex.Message);
			}
		}
	}
}
