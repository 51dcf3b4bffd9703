/*
 * Edits one HtmlContentPage. The constructor copies the page's URL list, blocks, sample URL,
 * sample source, history flag, cookie and user-agent into the controls, then hooks change events
 * so later edits mark the hosting view content dirty. Save copies the control values back into the
 * page and asks each block's view control to save its own state, so the page model lags behind the
 * form until Save runs. Block tabs in tcBlocks are appended in the same order as Page.Blocks, and
 * removal relies on that matching order. Sample source is fetched through the page's data reader,
 * and the page can be exported as XML or have its extracted data written out as a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using HtmlAgilityPack;

using ICSharpCode.SharpDevelop.DefaultEditor.Commands;
using ICSharpCode.SharpDevelop.DefaultEditor.Gui.Editor;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Actions;
using ICSharpCode.TextEditor.Document;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.Utilities;
namespace Valletor.ValmeTro.HtmlDataSource
{
	public partial class HtmlContentPageViewControl : UserControl, IViewControl, ITextEditorControlProvider
	{
		HtmlContentPage page;
		HtmlPageViewContent viewContent;
		public HtmlContentPageViewControl(HtmlPageViewContent viewContent)
		{
			// The cast throws if the view content holds a page of any other type; BindEncodings
			// and the loading below read Page, so this must run first.
			this.page = (HtmlContentPage)viewContent.Page;
			this.viewContent = viewContent;
			InitializeComponent();
			try
			{
				// Translation failures are swallowed, so the control still opens with its designer
				// captions.
				ResourceTranslateService.Translate(this);
				ResourceTranslateService.Translate(this.cmBlock);
			}
			catch
			{
			}
			// Overrides the designer settings: whitespace markers and rulers are hidden in the
			// sample source editor.
			this.rtxtSampleContent.ShowEOLMarkers = false;
			this.rtxtSampleContent.ShowHRuler = false;
			this.rtxtSampleContent.ShowSpaces = false;
			this.rtxtSampleContent.ShowTabs = false;
			this.rtxtSampleContent.ShowVRuler = false;
		    BindEncodings();
		    lbUrls.Items.Clear();
		    foreach (var v in Page.Urls)
		    {
		        lbUrls.Items.Add(v);
		    }
            // Each stored block gets a tab in model order, without being selected.
            for (int i = 0; i < Page.Blocks.Count; i++)
            {
                AddBlock(Page.Blocks[i], false);
            }
            this.txtSampleUrl.Text = this.Page.SampleUrl;
            this.rtxtSampleContent.Text = this.Page.Content;
            this.cbRecordHistroy.Checked = this.Page.RecordHistroy;
            this.txtCookies.Text = this.Page.CookieData;
			this.txtUseragent.Text = this.Page.Useragent;

			// Handlers are attached only after the fields are filled, so loading the values does
			// not flag the document dirty.
			this.cbRecordHistroy.CheckedChanged += PropertyChanged;
            this.txtSampleUrl.TextChanged += PropertyChanged;
            this.cbEncoding.SelectedIndexChanged += PropertyChanged;
			this.txtCookies.TextChanged += PropertyChanged;
			this.txtUseragent.TextChanged += PropertyChanged;

			// The page ID is shown here but is not written back by Save.
			this.txtPageid.Text = Page.ID;
		}
		public void PropertyChanged(object sender, EventArgs e)
		{
			this.ViewContent.IsDirty = true;
		}
		public HtmlContentPage Page
		{
			get { return page; }
			set { page = value; }
		}
		public HtmlPageViewContent ViewContent
		{
			get { return this.viewContent; }
			set { this.viewContent = value; }
		}
		/// <summary>
		/// Urls is cleared and rebuilt from the list box in display order. The encoding is taken
		/// from the combo text, so a hand-typed value not in the list is kept.
		/// </summary>
		public void Save()
		{
			this.Page.Encoding = cbEncoding.Text;
	        this.Page.SampleUrl = this.txtSampleUrl.Text;
			this.Page.CookieData = this.txtCookies.Text;
			this.Page.Useragent = this.txtUseragent.Text;
	        this.Page.Urls.Clear();
	        this.Page.RecordHistroy = this.cbRecordHistroy.Checked;
            for (int i = 0; i < lbUrls.Items.Count; i++)
            {
                Page.Urls.Add(lbUrls.Items[i].ToString());
            }
            for (int i = 0; i < Page.Blocks.Count; i++)
            {
                Page.Blocks[i].GetViewControl().SaveBlock();
            }
		}
		/// <summary>
		/// Offers three fixed names; assigning Text afterwards lets a stored encoding outside the
		/// list still appear.
		/// </summary>
		void BindEncodings()
		{
			this.cbEncoding.Items.Clear();
			this.cbEncoding.Items.Add("gb2312");
			this.cbEncoding.Items.Add("utf-8");
			this.cbEncoding.Items.Add("unicode");
            this.cbEncoding.Text = this.Page.Encoding;
		}
		/// <summary>
		/// Whitespace-only input is dropped, but a non-blank URL is stored untrimmed.
		/// </summary>
		void BtnAddUrlClick(object sender, EventArgs e)
		{
			NewUrlForm frm = new NewUrlForm();
			if (frm.ShowDialog() ==DialogResult.OK)
			{
				if (frm.Url.Trim() != "")
				{
					this.lbUrls.Items.Add(frm.Url);
					this.viewContent.IsDirty = true;
				}
			}
		}

		void BtnRemoveClick(object sender, EventArgs e)
		{
			if (lbUrls.SelectedItem != null)
			{
				lbUrls.Items.Remove(this.lbUrls.SelectedItem);
				this.viewContent.IsDirty = true;
			}
		}

		/// <summary>
		/// Adds the URL templates of a text file, one per line; blank lines are skipped.
		/// </summary>
		void BtnImportClick(object sender, EventArgs e)
		{
			// Each non-blank line is added trimmed. The view is marked dirty even when the file
			// held no usable lines.
			OpenFileDialog dialog = new OpenFileDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				foreach (string line in System.IO.File.ReadAllLines(dialog.FileName))
				{
					if (line.Trim() != "")
						this.lbUrls.Items.Add(line.Trim());
				}
				this.viewContent.IsDirty = true;
			}
		}

		/// <summary>
		/// Also wired to the list box's DoubleClick. Unlike Add, the edited value is not checked
		/// for blanks.
		/// </summary>
		void BtnEditClick(object sender, EventArgs e)
		{
			if (lbUrls.SelectedItem != null)
			{
				NewUrlForm frm = new NewUrlForm();
				frm.Url = lbUrls.SelectedItem.ToString();
				if (frm.ShowDialog() == DialogResult.OK)
				{
					lbUrls.Items[lbUrls.SelectedIndex] = frm.Url;
					this.viewContent.IsDirty = true;
				}
			}
		}

		/// <summary>
		/// Opens a UrlTestForm over a UrlParser built from the selected template; nothing is
		/// changed.
		/// </summary>
		void BtnUrlTestClick(object sender, EventArgs e)
		{
            if (lbUrls.SelectedItem != null)
            {
                UrlTestForm frm = new UrlTestForm(new UrlParser(lbUrls.SelectedItem.ToString()));
                frm.ShowDialog();
            }
		}
        /// <summary>
        /// The block's view control is loaded with the block and this page, subscribed to
        /// PropertyChanged, and docked to fill a new tab at the end of tcBlocks. When active is
        /// true the new tab is selected.
        /// </summary>
        void AddBlock(HtmlBlock block, bool active)
        {
            System.Windows.Forms.TabPage newpage = new TabPage(block.Name);
            newpage.Dock = DockStyle.Fill;
            block.GetViewControl().LoadBlock(block, this.Page);
            block.GetViewControl().OnPropertyChanged += PropertyChanged;
            Control cc = block.GetViewControl().Control;
            cc.Dock = DockStyle.Fill;
            this.tcBlocks.TabPages.Add(newpage);
            newpage.ResumeLayout();
            newpage.Controls.Add(cc);
            newpage.PerformLayout();
            if (active)
            {
                this.tcBlocks.SelectedTab = newpage;
            }
        }
        /// <summary>
        /// A null name from the input box skips creation; an empty name is accepted.
        /// </summary>
        void BtnAddTagBlockClick(object sender, EventArgs e)
        {
            string name = ICSharpCode.Core.MessageService.ShowInputBox(ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"), ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.AddTagBlock}"), "");
            if (name != null)
            {
                HtmlTagBlock block=new HtmlTagBlock();
                block.Name = name;
                Page.addChild(block);
                AddBlock(block, true);
                ViewContent.IsDirty = true;
            }
        }
        /// <summary>
        /// Same flow as the tag block handler, with the same prompt text, but it creates an
        /// HtmlXmlBlock.
        /// </summary>
        void BtnAddXmlBlockClick(object sender, EventArgs e)
        {
            string name = ICSharpCode.Core.MessageService.ShowInputBox(ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"), ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.AddTagBlock}"), "");
            if (name != null)
            {
                HtmlXmlBlock block = new HtmlXmlBlock();
                block.Name = name;
                Page.addChild(block);
                AddBlock(block, true);
                ViewContent.IsDirty = true;
            }
        }
        /// <summary>
        /// RemoveAt uses the tab index, so tabs must match the Page.Blocks order. The model entry
        /// is removed before the tab because removing the tab changes SelectedIndex.
        /// </summary>
        void RemoveBlockClick(object sender, EventArgs e)
        {
            if (this.tcBlocks.SelectedTab == null) return;
            if (ICSharpCode.Core.MessageService.AskQuestion(String.Format(ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Core.Messages.AskQuestion.RemoveBlock}"), this.tcBlocks.SelectedTab.Text), ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Workspace.Message.Confirm}")))
            {
                Page.Blocks.RemoveAt(this.tcBlocks.SelectedIndex);
                this.tcBlocks.TabPages.Remove(this.tcBlocks.SelectedTab);
                ViewContent.IsDirty = true;
            }
        }
        void RenameBlockClick(object sender, EventArgs e)
        {
            if (this.tcBlocks.SelectedTab == null) return;
            // Assumes the tab's first control is the block view control placed there by AddBlock.
            IBlockViewControl bvc = this.tcBlocks.SelectedTab.Controls[0] as IBlockViewControl;
            string name = ICSharpCode.Core.MessageService.ShowInputBox(ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"), ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.AddTagBlock}"), bvc.GetBlock().Name);
            if (name != null)
            {
                bvc.GetBlock().Name = name;
                this.tcBlocks.SelectedTab.Text = name;
                ViewContent.IsDirty = true;
            }
        }
        void BtnRefreshClick(object sender, EventArgs e)
        {
            HtmlDataSource dataSource = this.Page.GetParent<HtmlDataSource>();
            if (dataSource == null) dataSource = new HtmlDataSource();
            try
            {
				// Downloads using the current text box URL and combo encoding, not the saved
				// values. On failure the message is shown and Page.Content is left unchanged.
				string content = this.Page.GetDataReader().getContent(this.txtSampleUrl.Text, this.cbEncoding.Text);
				this.Page.Content = content;
                this.rtxtSampleContent.Text = content;
                this.ViewContent.IsDirty = true;
                ICSharpCode.Core.MessageService.ShowMessage("刷新完成");
            }
            catch (Exception ex)
            {
                ICSharpCode.Core.MessageService.ShowMessage(ex.Message);
            }
        }

        #region ITextEditorControlProvider 成员

        /// <summary>
        /// The getter switches to the source tab first, so the editor it returns is the one on
        /// screen.
        /// </summary>
        public TextEditorControl TextEditorControl
        {
            get
            {
                tcModel.SelectedTab = tabPage1;
                return rtxtSampleContent;
            }
        }

        #endregion

		void BtnBlockMergeClick(object sender, EventArgs e)
		{
			// The merge form receives the page's Blocks and MergeList; the view is marked dirty
			// only when it closes with OK.
			BlockMergeForm frm = new BlockMergeForm(Page.Blocks, Page.MergeList);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				this.ViewContent.IsDirty = true;
			}
		}

		void TcBlocksMouseClick(object sender, MouseEventArgs e)
		{
		}

		void BtnCopyBlockClick(object sender, EventArgs e)
		{
			if (this.tcBlocks.SelectedTab == null) return;
			IBlockViewControl bvc = this.tcBlocks.SelectedTab.Controls[0] as IBlockViewControl;
			string name = ICSharpCode.Core.MessageService.ShowInputBox(ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Workspace.Message.Input}"), ICSharpCode.Core.StringParser.Parse("${res:_ValmeTro.Core.Messages.ShowInputBox.AddTagBlock}"), bvc.GetBlock().Name);
			if (name != null)
			{
				// The selected block is cloned, given the new name, appended to the page and shown
				// in a new selected tab.
				HtmlBlock block = (HtmlBlock)bvc.GetBlock().Clone();
				block.Name = name;
                Page.addChild(block);
                AddBlock(block, true);
                ViewContent.IsDirty = true;
			}
		}

		void btnExportData_Click(object sender, EventArgs e)
		{
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
                // Extracts from the stored Page.Content, meaning the last refreshed sample, rather
                // than downloading again.
                DataSet ds = HtmlPageDataExtractor.NewInstance.GetDataSet((HtmlPage)page, page.Content, (DataSet)null);
                ds.WriteXml(saveFileDialog.FileName);
			}
		}

		void btnExportPage_Click(object sender, EventArgs e)
		{
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Content is blanked during serialization so the exported template leaves out the
				// sample source, then restored.
				string content=Page.Content;
				Page.Content = "";
				XmlSerializationHelper.SerializeObject(Page, saveFileDialog.FileName);
				Page.Content = content;
			}
		}

		void btnGetEncoding_Click(object sender, EventArgs e)
		{
			// The encoding detected from the sample URL replaces the combo text.
			string encoding = HttpService.GetPageEncoding(this.txtSampleUrl.Text);
            this.cbEncoding.Text = encoding;
		}

		/// <summary>
		/// Runs when leaving the basic settings tab. An empty sample URL cancels the switch and
		/// focuses the box. A changed URL prompts for a refresh; encoding detection runs before the
		/// download so the refresh uses it. SampleUrl is stored only when the user accepts.
		/// </summary>
		void tcModel_Deselecting(object sender, TabControlCancelEventArgs e)
		{
            if (this.tcModel.SelectedTab == this.tabPage2)
            {
                if (txtSampleUrl.Text.Trim() == "")
                {
                    e.Cancel = true;
                    ICSharpCode.Core.MessageService.ShowMessage("请您指定样本页面的URL地址。");
                    txtSampleUrl.Focus();
                }
                else
                {
                    if (txtSampleUrl.Text != page.SampleUrl)
                    {
                        if (ICSharpCode.Core.MessageService.AskQuestion("样本页的Url地址发生变更，您现在需要刷新样本页的源代码吗？"))
                        {
                            this.btnGetEncoding_Click(sender, e);
                            this.BtnRefreshClick(sender, e);
                            page.SampleUrl = txtSampleUrl.Text;
                        }
                    }
                }
            }
		}

		void tcModel_Selected(object sender, TabControlEventArgs e)
		{
			if (this.tcModel.SelectedTab == this.tabPage1)
			{
			}
		}

		void btnGetCookie_Click(object sender, EventArgs e)
		{
			// A null result leaves the existing cookie text in place.
			string cookie = Valletor.ValmeTro.Core.GetCookieBrowserForm.GetCookieWithForm(this.txtSampleUrl.Text, "");
			if (cookie != null)
			{
				this.txtCookies.Text = cookie;
			}
		}

		void btnGetAgent_Click(object sender, EventArgs e)
		{
			// A null browser is passed, and the returned agent string replaces the text box
			// contents directly.
			this.txtUseragent.Text = Valletor.ValmeTro.Core.GetAgentForm.GetAgent((WebBrowser)null);
		}
	}
}
