/*
 * A modal dialog that edits one column's collecting settings for a CollectorSite and manages the
 * site's custom columns. The constructor fills the column combo box; choosing a column copies that
 * column's stored ColumnConfig into the controls, and OK copies the controls back into the Config
 * field through UpdateConfig. The other handlers run searches or fetch keyword suggestions, open
 * helper windows, and add, edit or delete custom collectors. Each of those custom-collector
 * changes is saved to the site's config, the list is reloaded from it, and then the site is told
 * about the change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector
{
	public class ColumnConfigForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The object that UpdateConfig writes into when OK succeeds. The caller passes it in and
		/// reads it back after the dialog returns DialogResult.OK; the form never replaces it with
		/// another object.
		/// </summary>
		public ColumnConfig Config = null;
	
		/// <summary>
		/// Holds the site this dialog edits. It supplies the column list, the CMS list, the custom
		/// collectors and the named configs read by cbColumnList_SelectedIndexChanged.
		/// </summary>
		private CollectorSite collectorSite=null;

		#region UI
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbColumnList;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.TextBox txtKeywords;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox cbFakeContent;
		private System.Windows.Forms.CheckBox cbReplaceTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.RadioButton rbEmbedSourceFooter;
		private System.Windows.Forms.RadioButton rbEmbedSourceHeader;
		private System.Windows.Forms.CheckBox cbEmbedSourceUrl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox txtFooter;
		private System.Windows.Forms.TextBox txtHeader;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox txtColumnID;
		private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cbFakeTitle;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDynamicKeywords;
        private System.Windows.Forms.Button btnAddDynamicBaidu;
        private System.Windows.Forms.Button btnAddDynamicNews;
        private System.Windows.Forms.Button btnTestDynamic;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown txtNewsLimit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.LinkLabel lblKeywordTools;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListView lvCustomList;
        private System.Windows.Forms.Button btnLinkKeywords;
        private System.Windows.Forms.Label label14;
        private LinkLabel lblColumnAdv;
        private System.Windows.Forms.LinkLabel lnkCustomCollector;
        private System.Windows.Forms.GroupBox groupAddLink;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtLinkKeywords;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtProperties;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtDefaultLink;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox cbAddLink;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown txtLinkLimit;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox cbSourceNews;
        private System.Windows.Forms.CheckBox cbSourceBBS;
        private System.Windows.Forms.CheckBox cbSourceBlog;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox cbSourceZhidao;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbSingleRearrange;
        private System.Windows.Forms.RadioButton rbMuiltRearrange;
        private System.Windows.Forms.CheckBox cbRearrangeFrag;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox cbGb2Big5;
        private System.Windows.Forms.Button btnCustomDict;
        private System.Windows.Forms.CheckBox cbSourceEnglish;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox cbFilterBadword;
        private System.Windows.Forms.CheckBox cbAddBold;
        private System.Windows.Forms.Label lblChannelID;
        private System.Windows.Forms.Label lblChannelName;
        private System.Windows.Forms.Button btnDeleteCustom;
        private System.Windows.Forms.Button btnEditCustom;
        private System.Windows.Forms.Button btnAddCustom;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// The constructor lists the site's columns and selects the config's column, which loads its
		/// settings into the controls.
		/// </summary>
		public ColumnConfigForm(CollectorSite site,ColumnConfig config)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The fields are assigned before the combo box is filled, because setting SelectedItem
			// below fires cbColumnList_SelectedIndexChanged, and that handler reads collectorSite.
			this.collectorSite = site;
			this.Config = config;
			foreach (ColumnConfig cc in site.SystemColumnConfigs)
				this.cbColumnList.Items.Add(cc.ColumnName);
			// If the name matches an item, the selection change loads the site's config with that
			// name into the controls. If it matches none, nothing is selected and the controls
			// keep their designer defaults.
			this.cbColumnList.SelectedItem = config.ColumnName;
			BindCustom();
            
		}

		#region UI应用逻辑
		/// <summary>
		/// The form only closes through the DialogResult assignment, because btnOK has no
		/// DialogResult of its own. A blank or whitespace-only keyword box therefore shows the
		/// message and keeps the dialog open with Config unchanged.
		/// </summary>
		void btnOK_Click(object sender, System.EventArgs e)
		{
			if (txtKeywords.Text.Trim().Length == 0)
			{
				WinUtils.MsgBox("关键词不能为空.","提示");
				return;
			}
			UpdateConfig(this.Config);
			this.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Rebuilds the custom-column list from collectorSite.CustomCollectors. Each item's Tag
		/// holds its CustomCollector, so the edit and delete handlers can cast the selected item
		/// straight back. BeginUpdate and EndUpdate keep the control from redrawing once per added
		/// item.
		/// </summary>
		private void BindCustom()
		{
			lvCustomList.BeginUpdate();
			lvCustomList.Items.Clear();
			foreach (CustomCollector customCollector in this.collectorSite.CustomCollectors)
			{
				ListViewItem li = new ListViewItem(customCollector.ChannelID);
				li.SubItems.Add(customCollector.ChannelName);
				li.Tag = customCollector;
				lvCustomList.Items.Add(li);
			}
			lvCustomList.EndUpdate();
		}
		private void UpdateConfig(ColumnConfig config)
		{
			// The combo box keeps its default editable style, so this stores whatever text is in
			// it, including a name the user typed that is not in the list.
			config.ColumnName = cbColumnList.Text;
			// Keywords stores the keyword text box, and cbColumnList_SelectedIndexChanged reads it
			// back the same way. The text is stored untrimmed, even though the check in btnOK_Click
			// trims it.
			config.Keywords = txtKeywords.Text;
			config.NeedRewriteContent = cbFakeContent.Checked;
            config.NeedRewriteTitle = cbFakeTitle.Checked;
			config.RefererSource = cbEmbedSourceUrl.Checked;
			config.TitleProcess = cbReplaceTitle.Checked;
			config.TitleTemplate = txtTitle.Text;
			config.Header = txtHeader.Text;
			config.Footer = txtFooter.Text;
			config.RefererInHeader = rbEmbedSourceHeader.Checked;
			config.FilterBadword = cbFilterBadword.Checked;
			config.Properties = new List<string>(txtProperties.Lines);
			config.DefaultLink = txtDefaultLink.Text;
			config.ColumnID = txtColumnID.Text;
            // The limit and dynamic keyword list are written only when one of them is set. For
            // example, with limit 0 and a blank keyword box, the config keeps its earlier
            // NewsLimit and DynamicKeywords instead of being cleared.
            if (txtNewsLimit.Value > 0 || txtDynamicKeywords.Text.Trim().Length > 0)
            {
                config.NewsLimit = (int)txtNewsLimit.Value;
                config.DynamicKeywords = txtDynamicKeywords.Text;
            }
            config.LinkKeywords = new List<string>(this.txtLinkKeywords.Lines);
            config.AddLink = cbAddLink.Checked;
            // The designer caps this control at 0 to 5, so the cast always gives an int in that
            // range.
            config.LinkLimit = (int)txtLinkLimit.Value;
            config.Gb2big5 = cbGb2Big5.Checked;
            config.AddBold = cbAddBold.Checked;
            // The check box turns rearranging on; the radio buttons pick single-article or
            // multi-article rearranging.
            config.NeedRearrangeFragment = cbRearrangeFrag.Checked;
            // The designer disables panel1, which holds these radio buttons, and nothing here
            // enables it. Their state therefore comes only from cbColumnList_SelectedIndexChanged;
            // if neither is checked, the mode saved is Multiple.
            config.RearrangeFragmentMode = rbSingleRearrange.Checked ? RearrangeFragmentMode.Single : RearrangeFragmentMode.Multiple;

            // A new list is built on each save, so sources that were unticked drop out. Entries
            // are added in the fixed order news, English, BBS, blog, zhidao.
            config.SearchEngineList = new List<string>();
            if (cbSourceNews.Checked) config.SearchEngineList.Add(ColumnConfig.SOURCE_NEWS);
            if (cbSourceEnglish.Checked) config.SearchEngineList.Add(ColumnConfig.SOURCE_ENGLISH);
            if (cbSourceBBS.Checked) config.SearchEngineList.Add(ColumnConfig.SOURCE_BBS);
            if (cbSourceBlog.Checked) config.SearchEngineList.Add(ColumnConfig.SOURCE_BLOG);
            if (cbSourceZhidao.Checked) config.SearchEngineList.Add(ColumnConfig.SOURCE_ZHIDAO);
		}

		/// <summary>
		/// Closing is handled by btnCancel's DialogResult.Cancel set in the designer and by the
		/// form's CancelButton. Config is left untouched.
		/// </summary>
		void btnCancel_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Refreshes each CMS's channel tree, reloads the default column configs, and then rebuilds
		/// the combo box and the custom list.
		/// </summary>
		void btnRefresh_Click(object sender, System.EventArgs e)
		{
            //从CMS系统中更新栏目信息
            foreach (CommunityCMS cms in this.collectorSite.CMSs)
            {
                // Each CMS is wrapped on its own and any exception is ignored, so one failing CMS
                // does not stop the others or the reload below.
                try
                {
                    cms.GetChannelsTree2(true);
                }
                catch
                {
                }
            }
            //从服务器更新栏目信息(系统默认栏目)
            CollectorGlobal.Instance().LoadColumnConfigDefault();
            // Clearing the items also clears the selection. cbColumnList_SelectedIndexChanged
            // returns early on a null SelectedItem, so the controls keep their current values
            // until the user picks a column again.
            this.cbColumnList.Items.Clear();
            foreach (ColumnConfig cc in collectorSite.SystemColumnConfigs)
            {
                this.cbColumnList.Items.Add(cc.ColumnName);
            }
            BindCustom();
		}

		/// <summary>
		/// Copies the named column's stored settings into every control. This overwrites edits the
		/// user has not saved; OK reads them back through UpdateConfig.
		/// </summary>
		void cbColumnList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (cbColumnList.SelectedItem == null)
                return;
            // The lookup is by the displayed ColumnName, so this relies on names in
            // SystemColumnConfigs matching the combo box items.
            ColumnConfig cc = collectorSite.GetColumnConfigByName(cbColumnList.SelectedItem.ToString());

			this.txtKeywords.Text = cc.Keywords;
			this.cbFakeContent.Checked = cc.NeedRewriteContent;
            this.cbFakeTitle.Checked = cc.NeedRewriteTitle;
			this.cbEmbedSourceUrl.Checked = cc.RefererSource;
			this.cbReplaceTitle.Checked = cc.TitleProcess;
			this.txtTitle.Text = cc.TitleTemplate;
			this.txtHeader.Text = cc.Header;
			this.txtFooter.Text = cc.Footer;
			this.rbEmbedSourceHeader.Checked=cc.RefererInHeader;
			this.txtColumnID.Text = cc.ColumnID;
			this.cbFilterBadword.Checked = cc.FilterBadword;
			// Null lists become empty arrays, so a config without Properties or LinkKeywords
			// blanks the text box instead of leaving the previous column's lines.
			this.txtProperties.Lines = (cc.Properties ?? new List<string>()).ToArray();
			this.txtDefaultLink.Text = cc.DefaultLink;
            this.txtLinkKeywords.Lines = (cc.LinkKeywords ?? new List<string>()).ToArray();
            this.cbAddLink.Checked = cc.AddLink ;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // a stored LinkLimit must lie in 0 to 5.
            this.txtLinkLimit.Value = cc.LinkLimit;
            this.cbGb2Big5.Checked = cc.Gb2big5;
            this.cbAddBold.Checked = cc.AddBold;
            this.cbRearrangeFrag.Checked = cc.NeedRearrangeFragment;
            // Both radio buttons are assigned explicitly, so a mode matching neither value leaves
            // both unchecked.
            this.rbSingleRearrange.Checked = cc.RearrangeFragmentMode == RearrangeFragmentMode.Single;
            this.rbMuiltRearrange.Checked = cc.RearrangeFragmentMode == RearrangeFragmentMode.Multiple;

            List<string> sources = cc.SearchEngineList ?? new List<string>();
            this.cbSourceNews.Checked = sources.Contains(ColumnConfig.SOURCE_NEWS);
            this.cbSourceBBS.Checked = sources.Contains(ColumnConfig.SOURCE_BBS);
            this.cbSourceBlog.Checked = sources.Contains(ColumnConfig.SOURCE_BLOG);
            this.cbSourceZhidao.Checked = sources.Contains(ColumnConfig.SOURCE_ZHIDAO);
            this.cbSourceEnglish.Checked = sources.Contains(ColumnConfig.SOURCE_ENGLISH);

            // txtNewsLimit keeps the default NumericUpDown range, 0 to 100, so the same range rule
            // applies to NewsLimit.
            this.txtNewsLimit.Value = cc.NewsLimit;
            this.txtDynamicKeywords.Text = cc.DynamicKeywords;
		}

		/// <summary>
		/// Runs PageSearcher.Search with the trimmed keywords on the UI thread before the result
		/// window opens. The window is shown modeless, with this form as owner, and its cbKeep box
		/// is already ticked.
		/// </summary>
		void btnTest_Click(object sender, System.EventArgs e)
		{
			string keywords = this.txtKeywords.Text.Trim();
			if(keywords.Length == 0)
			{
				WinUtils.MsgBox("关键词不能为空.","提示");
				return;
			}
            CollectorResultFrm frm = new CollectorResultFrm(this.collectorSite, PageSearcher.Search(keywords), false);
            frm.cbKeep.Checked = true;
            frm.WindowState = FormWindowState.Maximized;
			frm.Show(this);
		}
		#endregion

        /// <summary>
        /// The designer leaves this button disabled. When clicked, the thread fetches two keyword
        /// lists and appends each under its own heading through AddDynamicKeywordsTags.
        /// collectorSite.Config.FullColumnLimit sets how many entries the first list asks for.
        /// </summary>
        void btnAddDynamicKeyword_Click(object sender, EventArgs e)
        {
            System.Threading.ThreadStart ts = delegate
            {
                PageSearcher searcher = new PageSearcher();
                List<string> tagBaidu = searcher.GetDynamicKeywordsFromBaiduTop(collectorSite.Config.FullColumnLimit);
                List<string> tagNews = searcher.GetDynamicKeywordsHotTag1(2);
                AddDynamicKeywordsTags("百度指数", tagBaidu);
                AddDynamicKeywordsTags("百度新词", tagNews);
            };
            System.Threading.Thread thread = new System.Threading.Thread(ts);
            thread.Start();
        }

        /// <summary>
        /// Appends a heading followed by one keyword per line. For example, tag name "T" with tags
        /// ["a","b"] appends "T:\r\na\r\nb\r\n" to the existing text.
        /// </summary>
        void AddDynamicKeywordsTags(string tagname, List<string> tags)
        {
            string str = "\r\n";
            foreach (string kw in tags)
            {
                str += kw + "\r\n";
            }
            txtDynamicKeywords.Text += tagname + ":" + str;
        }

        void btnTestDynamic_Click(object sender, EventArgs e)
        {
            // Only the whole text is trimmed to check for emptiness. The split below handles the
            // separators between keywords.
            string kw = this.txtDynamicKeywords.Text.Trim();
            if (kw.Length == 0)
            {
                WinUtils.MsgBox("关键词表不能为空.","提示");
                return;
            }
            // This static flag is set and never reset here, so it stays on for later PageSearcher
            // use in the process.
            Valletor.ValmeTro.SmartCollector.PageSearcher.DynamicGatherNews = true;
            // Keywords may be separated by CRLF, by semicolons or by commas, in either ASCII or
            // full-width form, and empty pieces are dropped. For example, "a；b\r\n\r\nc" gives
            // ["a","b","c"].
            CollectorResultFrm frm = new CollectorResultFrm(this.collectorSite, PageSearcher.SearchPathList(true, kw.Split(new string[] { "\r\n", ";", "；", "，", "," }, StringSplitOptions.RemoveEmptyEntries)), false);
            frm.cbKeep.Checked = true;
            frm.WindowState = FormWindowState.Maximized;
            frm.Show(this);
            
        }

        void btnAddDynamicNews_Click(object sender, EventArgs e)
        {
            DynamicKeywordsFrm frm = new DynamicKeywordsFrm(this.collectorSite);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog's text is appended directly, with no separator added, so any line
                // break between old and new keywords must come from that text.
                txtDynamicKeywords.Text += frm.txtKeywords.Text;
            }
        }

        void lblKeywordTools_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A link whose LinkData is "reload" reloads the current column's stored settings. Any
            // other LinkData is treated as a URL and opened in the browser.
            if (e.Link.LinkData.ToString() != "reload")
            {
                this.OpenBrowser(e.Link.LinkData.ToString());
            }
            else
            {
                // Null arguments are fine here, because the handler uses neither sender nor e.
                cbColumnList_SelectedIndexChanged(null,null);
            }
        }

        void OpenBrowser(string url)
        {
            // Process.Start opens the URL with the system's default handler. Site name, base URI
            // and application version are appended as query values exactly as they are.
            System.Diagnostics.Process.Start(url + "?domain=" + this.collectorSite.SiteName + "&url=" + this.collectorSite.BaseUriString + "&version=" + CollectorGlobal.Instance().AppVersion);
        }

        void lblColumnAdv_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Runs the column-admin command on the first workbench whose active content is a
            // CollectorView. If no workbench has one, the click does nothing.
            foreach (Valletor.ValmeTro.Workbench.ValmeTroWorkbench workbench in WinUtils.Workbenches)
            {
                Valletor.ValmeTro.SmartCollector.CollectorView view = workbench.ActiveContent as Valletor.ValmeTro.SmartCollector.CollectorView;
                if (view != null)
                {
                    view.CmdColumnAdmin_Run(null, null);
                    return;
                }
            }
        }

        void lnkCustomCollector_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the same search as lblColumnAdv_LinkClicked but runs the custom-collector admin
            // command.
            foreach (Valletor.ValmeTro.Workbench.ValmeTroWorkbench workbench in WinUtils.Workbenches)
            {
                Valletor.ValmeTro.SmartCollector.CollectorView view = workbench.ActiveContent as Valletor.ValmeTro.SmartCollector.CollectorView;
                if (view != null)
                {
                    view.CmdCustomAdmin_Run(null, null);
                    return;
                }
            }
        }

        private void btnLinkKeywords_Click(object sender, EventArgs e)
        {
            // The text is read on the UI thread before the worker starts; the worker only uses
            // this captured copy.
            string keywords = this.txtKeywords.Text;
            System.Threading.ThreadStart ts = delegate
            {
                PageSearcher searcher = new PageSearcher();
                List<string> groupWords = searcher.GetGroupWords(keywords);
                // The results are passed to the UI thread with Invoke before the text box is
                // touched. Each group word is appended on its own line after any existing link
                // keywords.
                this.Invoke((MethodInvoker)delegate
                {
                    foreach (string kw in groupWords)
                        txtLinkKeywords.Text += kw + "\r\n";
                });
            };
            System.Threading.Thread thread = new System.Threading.Thread(ts);
            thread.Start();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the same first-CollectorView search to open the wordbook command.
            foreach (Valletor.ValmeTro.Workbench.ValmeTroWorkbench workbench in WinUtils.Workbenches)
            {
                Valletor.ValmeTro.SmartCollector.CollectorView view = workbench.ActiveContent as Valletor.ValmeTro.SmartCollector.CollectorView;
                if (view != null)
                {
                    view.CmdWordbook_Run(null, null);
                    return;
                }
            }
        }

        private void btnCustomDict_Click(object sender, EventArgs e)
        {
            // The dictionary window is modeless. The custom wordbook is reloaded when it closes,
            // so its edits reach PageSearcher.
            DictForm frm = new DictForm(collectorSite);
            frm.FormClosed += delegate {
                PageSearcher.ReloadCustomWordbook();
            };
            frm.Show();
        }

        private void btnAddCustom_Click(object sender, EventArgs e)
        {
            // Saves the new collector into the site config and reloads the collectors from that
            // config. It then rebinds the list and finally calls RenewCustom on the site with the
            // new channel ID.
            AddCustomForm frm = new AddCustomForm(collectorSite.Config, collectorSite, collectorSite.Info.Server);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    frm.customCollector.SaveToConfig(collectorSite.Config);
                    collectorSite.CustomCollectors= collectorSite.LoadCustomCollectors();
                    BindCustom();
                    collectorSite.RenewCustom(frm.customCollector, frm.customCollector.ChannelID);
                }
                finally
                {
                    // The finally block restores the cursor even if saving or reloading throws;
                    // the exception still propagates to the caller.
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void btnDeleteCustom_Click(object sender, EventArgs e)
        {
            // The list allows only one selection, so item [0] is the chosen collector. The delete
            // happens only after the user confirms with Yes.
            if (this.lvCustomList.SelectedItems.Count > 0 && WinUtils.DialogResult("确认删除自定义栏目？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CustomCollector customCollector = (CustomCollector)this.lvCustomList.SelectedItems[0].Tag;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // The collector is removed from the config first and the list is reloaded.
                    // RemoveCustom then uses the ChannelID still held by the removed object from
                    // Tag.
                    customCollector.Delete(collectorSite.Config);
                    collectorSite.CustomCollectors = collectorSite.LoadCustomCollectors();
                    BindCustom();
                    collectorSite.RemoveCustom(customCollector.ChannelID);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void btnEditCustom_Click(object sender, EventArgs e)
        {
            if (this.lvCustomList.SelectedItems.Count > 0)
            {
                CustomCollector customCollector = (CustomCollector)this.lvCustomList.SelectedItems[0].Tag;
                // Passing the existing collector opens the same dialog in edit mode. After OK it
                // runs the same save, reload, rebind and renew sequence as btnAddCustom_Click.
                AddCustomForm frm = new AddCustomForm(collectorSite.Config, collectorSite, collectorSite.Info.Server, customCollector);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        frm.customCollector.SaveToConfig(collectorSite.Config);
                        collectorSite.CustomCollectors = collectorSite.LoadCustomCollectors();
                        BindCustom();
                        collectorSite.RenewCustom(frm.customCollector, frm.customCollector.ChannelID);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

		/// <summary>
		/// Disposes the designer's component container along with the form's own resources when
		/// called with disposing true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cbAddBold = new System.Windows.Forms.CheckBox();
            this.cbGb2Big5 = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbSingleRearrange = new System.Windows.Forms.RadioButton();
            this.rbMuiltRearrange = new System.Windows.Forms.RadioButton();
            this.cbRearrangeFrag = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.txtLinkLimit = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cbAddLink = new System.Windows.Forms.CheckBox();
            this.txtLinkKeywords = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.groupAddLink = new System.Windows.Forms.GroupBox();
            this.btnLinkKeywords = new System.Windows.Forms.Button();
            this.cbColumnList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbFakeContent = new System.Windows.Forms.CheckBox();
            this.cbReplaceTitle = new System.Windows.Forms.CheckBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.rbEmbedSourceFooter = new System.Windows.Forms.RadioButton();
            this.rbEmbedSourceHeader = new System.Windows.Forms.RadioButton();
            this.cbEmbedSourceUrl = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFooter = new System.Windows.Forms.TextBox();
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.cbFakeTitle = new System.Windows.Forms.CheckBox();
            this.lblColumnAdv = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lnkCustomCollector = new System.Windows.Forms.LinkLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtColumnID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnCustomDict = new System.Windows.Forms.Button();
            this.cbFilterBadword = new System.Windows.Forms.CheckBox();
            this.lblKeywordTools = new System.Windows.Forms.LinkLabel();
            this.label21 = new System.Windows.Forms.Label();
            this.cbSourceEnglish = new System.Windows.Forms.CheckBox();
            this.cbSourceZhidao = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtNewsLimit = new System.Windows.Forms.NumericUpDown();
            this.btnTestDynamic = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbSourceBlog = new System.Windows.Forms.CheckBox();
            this.cbSourceBBS = new System.Windows.Forms.CheckBox();
            this.cbSourceNews = new System.Windows.Forms.CheckBox();
            this.btnAddDynamicNews = new System.Windows.Forms.Button();
            this.btnAddDynamicBaidu = new System.Windows.Forms.Button();
            this.txtDynamicKeywords = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.lblChannelID = new System.Windows.Forms.Label();
            this.lblChannelName = new System.Windows.Forms.Label();
            this.btnDeleteCustom = new System.Windows.Forms.Button();
            this.btnEditCustom = new System.Windows.Forms.Button();
            this.btnAddCustom = new System.Windows.Forms.Button();
            this.lvCustomList = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.txtProperties = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDefaultLink = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkLimit)).BeginInit();
            this.groupAddLink.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(246, 356);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(322, 356);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(1, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(412, 377);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.cbAddBold);
            this.tabPage1.Controls.Add(this.cbGb2Big5);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.linkLabel1);
            this.tabPage1.Controls.Add(this.txtLinkLimit);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.cbAddLink);
            this.tabPage1.Controls.Add(this.txtLinkKeywords);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.groupAddLink);
            this.tabPage1.Controls.Add(this.cbColumnList);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtKeywords);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cbFakeContent);
            this.tabPage1.Controls.Add(this.cbReplaceTitle);
            this.tabPage1.Controls.Add(this.txtTitle);
            this.tabPage1.Controls.Add(this.rbEmbedSourceFooter);
            this.tabPage1.Controls.Add(this.rbEmbedSourceHeader);
            this.tabPage1.Controls.Add(this.cbEmbedSourceUrl);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtFooter);
            this.tabPage1.Controls.Add(this.txtHeader);
            this.tabPage1.Controls.Add(this.cbFakeTitle);
            this.tabPage1.Controls.Add(this.lblColumnAdv);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(404, 352);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规设置";
            // 
            // cbAddBold
            // 
            this.cbAddBold.Checked = true;
            this.cbAddBold.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAddBold.Location = new System.Drawing.Point(287, 77);
            this.cbAddBold.Name = "cbAddBold";
            this.cbAddBold.Size = new System.Drawing.Size(112, 24);
            this.cbAddBold.TabIndex = 62;
            this.cbAddBold.Text = "自动关键词加粗";
            // 
            // cbGb2Big5
            // 
            this.cbGb2Big5.Location = new System.Drawing.Point(287, 29);
            this.cbGb2Big5.Name = "cbGb2Big5";
            this.cbGb2Big5.Size = new System.Drawing.Size(112, 24);
            this.cbGb2Big5.TabIndex = 60;
            this.cbGb2Big5.Text = "转换繁体中文";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(6, 30);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(70, 16);
            this.label20.TabIndex = 52;
            this.label20.Text = "内容抓取：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbSingleRearrange);
            this.panel1.Controls.Add(this.rbMuiltRearrange);
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(287, 126);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(112, 38);
            this.panel1.TabIndex = 63;
            // 
            // rbSingleRearrange
            // 
            this.rbSingleRearrange.Checked = true;
            this.rbSingleRearrange.Location = new System.Drawing.Point(0, 2);
            this.rbSingleRearrange.Name = "rbSingleRearrange";
            this.rbSingleRearrange.Size = new System.Drawing.Size(112, 16);
            this.rbSingleRearrange.TabIndex = 60;
            this.rbSingleRearrange.TabStop = true;
            this.rbSingleRearrange.Text = "单篇重新编排";
            // 
            // rbMuiltRearrange
            // 
            this.rbMuiltRearrange.Location = new System.Drawing.Point(0, 20);
            this.rbMuiltRearrange.Name = "rbMuiltRearrange";
            this.rbMuiltRearrange.Size = new System.Drawing.Size(112, 16);
            this.rbMuiltRearrange.TabIndex = 61;
            this.rbMuiltRearrange.Text = "线索词编排";
            // 
            // cbRearrangeFrag
            // 
            this.cbRearrangeFrag.Location = new System.Drawing.Point(287, 100);
            this.cbRearrangeFrag.Name = "cbRearrangeFrag";
            this.cbRearrangeFrag.Size = new System.Drawing.Size(123, 24);
            this.cbRearrangeFrag.TabIndex = 64;
            this.cbRearrangeFrag.Text = "重新编排文章";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 52);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(70, 16);
            this.label22.TabIndex = 59;
            this.label22.Text = "内容加工：";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(323, 303);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(72, 16);
            this.linkLabel1.TabIndex = 62;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "定义替换词";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // txtLinkLimit
            // 
            this.txtLinkLimit.Location = new System.Drawing.Point(183, 298);
            this.txtLinkLimit.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtLinkLimit.Name = "txtLinkLimit";
            this.txtLinkLimit.Size = new System.Drawing.Size(48, 23);
            this.txtLinkLimit.TabIndex = 60;
            this.txtLinkLimit.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(239, 303);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 16);
            this.label19.TabIndex = 55;
            this.label19.Text = "个/线索词";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 303);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(163, 16);
            this.label18.TabIndex = 54;
            this.label18.Text = "为正文添加外链（每篇文章）：";
            // 
            // cbAddLink
            // 
            this.cbAddLink.Checked = true;
            this.cbAddLink.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAddLink.Location = new System.Drawing.Point(8, 281);
            this.cbAddLink.Name = "cbAddLink";
            this.cbAddLink.Size = new System.Drawing.Size(248, 18);
            this.cbAddLink.TabIndex = 53;
            this.cbAddLink.Text = "自动添加线索词外链（有利于搜索引擎信任）";
            // 
            // txtLinkKeywords
            // 
            this.txtLinkKeywords.Location = new System.Drawing.Point(8, 319);
            this.txtLinkKeywords.Multiline = true;
            this.txtLinkKeywords.Name = "txtLinkKeywords";
            this.txtLinkKeywords.ReadOnly = true;
            this.txtLinkKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLinkKeywords.Size = new System.Drawing.Size(392, 26);
            this.txtLinkKeywords.TabIndex = 51;
            this.txtLinkKeywords.Text = "";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 7);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(70, 15);
            this.label15.TabIndex = 50;
            this.label15.Text = "本站栏目：";
            // 
            // groupAddLink
            // 
            this.groupAddLink.Controls.Add(this.btnLinkKeywords);
            this.groupAddLink.Location = new System.Drawing.Point(-1, 275);
            this.groupAddLink.Name = "groupAddLink";
            this.groupAddLink.Size = new System.Drawing.Size(412, 80);
            this.groupAddLink.TabIndex = 59;
            this.groupAddLink.TabStop = false;
            // 
            // btnLinkKeywords
            // 
            this.btnLinkKeywords.Location = new System.Drawing.Point(279, 45);
            this.btnLinkKeywords.Name = "btnLinkKeywords";
            this.btnLinkKeywords.Size = new System.Drawing.Size(120, 24);
            this.btnLinkKeywords.TabIndex = 52;
            this.btnLinkKeywords.Text = "自动生成线索词";
            this.btnLinkKeywords.Click += new System.EventHandler(this.btnLinkKeywords_Click);
            // 
            // cbColumnList
            // 
            this.cbColumnList.Location = new System.Drawing.Point(32, 22);
            this.cbColumnList.Name = "cbColumnList";
            this.cbColumnList.Size = new System.Drawing.Size(139, 22);
            this.cbColumnList.TabIndex = 32;
            this.cbColumnList.SelectedIndexChanged += new System.EventHandler(this.cbColumnList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 15);
            this.label1.TabIndex = 40;
            this.label1.Text = "标题:";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Location = new System.Drawing.Point(50, 47);
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.Size = new System.Drawing.Size(180, 23);
            this.txtKeywords.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(240, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 15);
            this.label2.TabIndex = 42;
            this.label2.Text = "(*)";
            // 
            // cbFakeContent
            // 
            this.cbFakeContent.Checked = true;
            this.cbFakeContent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFakeContent.Location = new System.Drawing.Point(32, 76);
            this.cbFakeContent.Name = "cbFakeContent";
            this.cbFakeContent.Size = new System.Drawing.Size(224, 16);
            this.cbFakeContent.TabIndex = 47;
            this.cbFakeContent.Text = "编排内容（替换部分主、谓、宾）";
            // 
            // cbReplaceTitle
            // 
            this.cbReplaceTitle.Location = new System.Drawing.Point(8, 198);
            this.cbReplaceTitle.Name = "cbReplaceTitle";
            this.cbReplaceTitle.Size = new System.Drawing.Size(240, 16);
            this.cbReplaceTitle.TabIndex = 48;
            this.cbReplaceTitle.Text = "用以下内容替代采集内容的标题";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(8, 221);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(391, 23);
            this.txtTitle.TabIndex = 44;
            this.txtTitle.Text = "<keywords>";
            // 
            // rbEmbedSourceFooter
            // 
            this.rbEmbedSourceFooter.Location = new System.Drawing.Point(218, 248);
            this.rbEmbedSourceFooter.Name = "rbEmbedSourceFooter";
            this.rbEmbedSourceFooter.Size = new System.Drawing.Size(130, 16);
            this.rbEmbedSourceFooter.TabIndex = 49;
            this.rbEmbedSourceFooter.Text = "底部(尾)";
            // 
            // rbEmbedSourceHeader
            // 
            this.rbEmbedSourceHeader.Checked = true;
            this.rbEmbedSourceHeader.Location = new System.Drawing.Point(136, 248);
            this.rbEmbedSourceHeader.Name = "rbEmbedSourceHeader";
            this.rbEmbedSourceHeader.Size = new System.Drawing.Size(80, 16);
            this.rbEmbedSourceHeader.TabIndex = 50;
            this.rbEmbedSourceHeader.TabStop = true;
            this.rbEmbedSourceHeader.Text = "顶部(头)";
            // 
            // cbEmbedSourceUrl
            // 
            this.cbEmbedSourceUrl.Checked = true;
            this.cbEmbedSourceUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEmbedSourceUrl.Location = new System.Drawing.Point(8, 248);
            this.cbEmbedSourceUrl.Name = "cbEmbedSourceUrl";
            this.cbEmbedSourceUrl.Size = new System.Drawing.Size(140, 16);
            this.cbEmbedSourceUrl.TabIndex = 51;
            this.cbEmbedSourceUrl.Text = "插入原始网页地址在";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 270);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 16);
            this.label3.TabIndex = 45;
            this.label3.Text = "添加到内容的头部:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 224);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 16);
            this.label4.TabIndex = 46;
            this.label4.Text = "添加到内容的尾部:";
            // 
            // txtFooter
            // 
            this.txtFooter.Location = new System.Drawing.Point(116, 221);
            this.txtFooter.Name = "txtFooter";
            this.txtFooter.Size = new System.Drawing.Size(283, 23);
            this.txtFooter.TabIndex = 48;
            this.txtFooter.Text = "(本文为转载内容, 来源:<keywords>, 网址:<source_url>)";
            // 
            // txtHeader
            // 
            this.txtHeader.Location = new System.Drawing.Point(116, 267);
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new System.Drawing.Size(283, 23);
            this.txtHeader.TabIndex = 49;
            this.txtHeader.Text = "(<keywords>，<date>)";
            // 
            // cbFakeTitle
            // 
            this.cbFakeTitle.Checked = true;
            this.cbFakeTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFakeTitle.Location = new System.Drawing.Point(32, 98);
            this.cbFakeTitle.Name = "cbFakeTitle";
            this.cbFakeTitle.Size = new System.Drawing.Size(216, 16);
            this.cbFakeTitle.TabIndex = 52;
            this.cbFakeTitle.Text = "编排标题（替换标题中的词）";
            // 
            // lblColumnAdv
            // 
            this.lblColumnAdv.Location = new System.Drawing.Point(311, 26);
            this.lblColumnAdv.Name = "lblColumnAdv";
            this.lblColumnAdv.Size = new System.Drawing.Size(82, 16);
            this.lblColumnAdv.TabIndex = 53;
            this.lblColumnAdv.TabStop = true;
            this.lblColumnAdv.Text = "栏目配置";
            this.lblColumnAdv.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblColumnAdv_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Location = new System.Drawing.Point(-1, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 344);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lnkCustomCollector);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.cbRearrangeFrag);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.txtKeywords);
            this.groupBox2.Controls.Add(this.cbFakeContent);
            this.groupBox2.Controls.Add(this.cbFakeTitle);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(8, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(404, 131);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // lnkCustomCollector
            // 
            this.lnkCustomCollector.Location = new System.Drawing.Point(312, 29);
            this.lnkCustomCollector.Name = "lnkCustomCollector";
            this.lnkCustomCollector.Size = new System.Drawing.Size(83, 16);
            this.lnkCustomCollector.TabIndex = 56;
            this.lnkCustomCollector.TabStop = true;
            this.lnkCustomCollector.Text = "自定义采集";
            this.lnkCustomCollector.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCustomCollector_LinkClicked);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(8, 196);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(390, 76);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "添加指定内容";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(8, 196);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(390, 76);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "添加指定内容";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.txtColumnID);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(404, 352);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "高级设置";
            // 
            // txtColumnID
            // 
            this.txtColumnID.Location = new System.Drawing.Point(71, 17);
            this.txtColumnID.Name = "txtColumnID";
            this.txtColumnID.Size = new System.Drawing.Size(168, 23);
            this.txtColumnID.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 15);
            this.label7.TabIndex = 0;
            this.label7.Text = "栏目ID:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(384, 16);
            this.label8.TabIndex = 2;
            this.label8.Text = "如果同时发布到多个CMS系统,那么栏目ID以|连接.例如: 1|里面||4|";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(285, 22);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(72, 23);
            this.btnRefresh.TabIndex = 31;
            this.btnRefresh.Text = "刷新栏目";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Location = new System.Drawing.Point(1, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(412, 377);
            this.tabControl2.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.btnCustomDict);
            this.tabPage3.Controls.Add(this.cbFilterBadword);
            this.tabPage3.Controls.Add(this.lblKeywordTools);
            this.tabPage3.Controls.Add(this.label21);
            this.tabPage3.Controls.Add(this.cbSourceEnglish);
            this.tabPage3.Controls.Add(this.cbSourceZhidao);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.txtNewsLimit);
            this.tabPage3.Controls.Add(this.btnTestDynamic);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.cbSourceBlog);
            this.tabPage3.Controls.Add(this.cbSourceBBS);
            this.tabPage3.Controls.Add(this.cbSourceNews);
            this.tabPage3.Controls.Add(this.btnAddDynamicNews);
            this.tabPage3.Controls.Add(this.btnAddDynamicBaidu);
            this.tabPage3.Controls.Add(this.txtDynamicKeywords);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(404, 352);
            this.tabPage3.TabIndex = 4;
            this.tabPage3.Text = "指定关键词布局";
            // 
            // btnCustomDict
            // 
            this.btnCustomDict.Location = new System.Drawing.Point(106, 114);
            this.btnCustomDict.Name = "btnCustomDict";
            this.btnCustomDict.Size = new System.Drawing.Size(93, 24);
            this.btnCustomDict.TabIndex = 48;
            this.btnCustomDict.Text = "敏感词词库";
            this.btnCustomDict.UseVisualStyleBackColor = true;
            this.btnCustomDict.Click += new System.EventHandler(this.btnCustomDict_Click);
            // 
            // cbFilterBadword
            // 
            this.cbFilterBadword.Checked = true;
            this.cbFilterBadword.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFilterBadword.Location = new System.Drawing.Point(10, 118);
            this.cbFilterBadword.Name = "cbFilterBadword";
            this.cbFilterBadword.Size = new System.Drawing.Size(118, 18);
            this.cbFilterBadword.TabIndex = 49;
            this.cbFilterBadword.Text = "敏感词过滤";
            // 
            // lblKeywordTools
            // 
            this.lblKeywordTools.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblKeywordTools.Location = new System.Drawing.Point(303, 120);
            this.lblKeywordTools.Name = "lblKeywordTools";
            this.lblKeywordTools.Size = new System.Drawing.Size(91, 16);
            this.lblKeywordTools.TabIndex = 47;
            this.lblKeywordTools.TabStop = true;
            this.lblKeywordTools.Text = "关键词工具>>";
            this.lblKeywordTools.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblKeywordTools_LinkClicked);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(108, 7);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(70, 16);
            this.label21.TabIndex = 44;
            this.label21.Text = "抓取源：";
            // 
            // cbSourceEnglish
            // 
            this.cbSourceEnglish.Location = new System.Drawing.Point(9, 27);
            this.cbSourceEnglish.Name = "cbSourceEnglish";
            this.cbSourceEnglish.Size = new System.Drawing.Size(79, 18);
            this.cbSourceEnglish.TabIndex = 43;
            this.cbSourceEnglish.Text = "外文网站";
            // 
            // cbSourceZhidao
            // 
            this.cbSourceZhidao.Location = new System.Drawing.Point(297, 7);
            this.cbSourceZhidao.Name = "cbSourceZhidao";
            this.cbSourceZhidao.Size = new System.Drawing.Size(79, 18);
            this.cbSourceZhidao.TabIndex = 42;
            this.cbSourceZhidao.Text = "知道问答";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(108, 52);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 16);
            this.label13.TabIndex = 41;
            this.label13.Text = "抓取量：";
            // 
            // txtNewsLimit
            // 
            this.txtNewsLimit.Location = new System.Drawing.Point(165, 47);
            this.txtNewsLimit.Name = "txtNewsLimit";
            this.txtNewsLimit.Size = new System.Drawing.Size(67, 23);
            this.txtNewsLimit.TabIndex = 40;
            this.txtNewsLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnTestDynamic
            // 
            this.btnTestDynamic.Location = new System.Drawing.Point(12, 285);
            this.btnTestDynamic.Name = "btnTestDynamic";
            this.btnTestDynamic.TabIndex = 39;
            this.btnTestDynamic.Text = "测试(&T)";
            this.btnTestDynamic.Click += new System.EventHandler(this.btnTestDynamic_Click);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(10, 252);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(385, 30);
            this.label12.TabIndex = 35;
            this.label12.Text = "＊提示：单 篇或精准内容请用“添加关键词”的方式；热门新词请用[热门关键词“来源”搜索]的方式";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(108, 30);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 16);
            this.label11.TabIndex = 34;
            this.label11.Text = "栏目类型：";
            // 
            // cbSourceBlog
            // 
            this.cbSourceBlog.Location = new System.Drawing.Point(209, 7);
            this.cbSourceBlog.Name = "cbSourceBlog";
            this.cbSourceBlog.Size = new System.Drawing.Size(79, 18);
            this.cbSourceBlog.TabIndex = 29;
            this.cbSourceBlog.Text = "博客";
            // 
            // cbSourceBBS
            // 
            this.cbSourceBBS.Location = new System.Drawing.Point(265, 27);
            this.cbSourceBBS.Name = "cbSourceBBS";
            this.cbSourceBBS.Size = new System.Drawing.Size(79, 18);
            this.cbSourceBBS.TabIndex = 30;
            this.cbSourceBBS.Text = "论坛";
            // 
            // cbSourceNews
            // 
            this.cbSourceNews.Location = new System.Drawing.Point(181, 27);
            this.cbSourceNews.Name = "cbSourceNews";
            this.cbSourceNews.Size = new System.Drawing.Size(79, 18);
            this.cbSourceNews.TabIndex = 28;
            this.cbSourceNews.Text = "新闻";
            // 
            // btnAddDynamicNews
            // 
            this.btnAddDynamicNews.Location = new System.Drawing.Point(304, 45);
            this.btnAddDynamicNews.Name = "btnAddDynamicNews";
            this.btnAddDynamicNews.Size = new System.Drawing.Size(96, 24);
            this.btnAddDynamicNews.TabIndex = 38;
            this.btnAddDynamicNews.Text = "热门关键词";
            this.btnAddDynamicNews.Click += new System.EventHandler(this.btnAddDynamicNews_Click);
            // 
            // btnAddDynamicBaidu
            // 
            this.btnAddDynamicBaidu.Enabled = false;
            this.btnAddDynamicBaidu.Location = new System.Drawing.Point(192, 46);
            this.btnAddDynamicBaidu.Name = "btnAddDynamicBaidu";
            this.btnAddDynamicBaidu.Size = new System.Drawing.Size(108, 24);
            this.btnAddDynamicBaidu.TabIndex = 37;
            this.btnAddDynamicBaidu.Text = "百度风云榜关键词";
            this.btnAddDynamicBaidu.Click += new System.EventHandler(this.btnAddDynamicKeyword_Click);
            // 
            // txtDynamicKeywords
            // 
            this.txtDynamicKeywords.Location = new System.Drawing.Point(10, 84);
            this.txtDynamicKeywords.Multiline = true;
            this.txtDynamicKeywords.Name = "txtDynamicKeywords";
            this.txtDynamicKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDynamicKeywords.Size = new System.Drawing.Size(390, 30);
            this.txtDynamicKeywords.TabIndex = 36;
            this.txtDynamicKeywords.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(98, 16);
            this.label9.TabIndex = 32;
            this.label9.Text = "自动获取关键词:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(168, 19);
            this.label10.TabIndex = 33;
            this.label10.Text = "添加的关键词表:";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.lblChannelID);
            this.tabPage4.Controls.Add(this.lblChannelName);
            this.tabPage4.Controls.Add(this.btnDeleteCustom);
            this.tabPage4.Controls.Add(this.btnEditCustom);
            this.tabPage4.Controls.Add(this.btnAddCustom);
            this.tabPage4.Controls.Add(this.lvCustomList);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.btnRefresh);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(404, 352);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "自定义栏目";
            // 
            // lblChannelID
            // 
            this.lblChannelID.Location = new System.Drawing.Point(85, 185);
            this.lblChannelID.Name = "lblChannelID";
            this.lblChannelID.Size = new System.Drawing.Size(192, 18);
            this.lblChannelID.TabIndex = 55;
            // 
            // lblChannelName
            // 
            this.lblChannelName.Location = new System.Drawing.Point(8, 185);
            this.lblChannelName.Name = "lblChannelName";
            this.lblChannelName.Size = new System.Drawing.Size(82, 18);
            this.lblChannelName.TabIndex = 54;
            // 
            // btnDeleteCustom
            // 
            this.btnDeleteCustom.Location = new System.Drawing.Point(298, 174);
            this.btnDeleteCustom.Name = "btnDeleteCustom";
            this.btnDeleteCustom.Size = new System.Drawing.Size(93, 24);
            this.btnDeleteCustom.TabIndex = 51;
            this.btnDeleteCustom.Text = "删除栏目(&D)";
            this.btnDeleteCustom.Click += new System.EventHandler(this.btnDeleteCustom_Click);
            // 
            // btnEditCustom
            // 
            this.btnEditCustom.Location = new System.Drawing.Point(195, 174);
            this.btnEditCustom.Name = "btnEditCustom";
            this.btnEditCustom.Size = new System.Drawing.Size(93, 24);
            this.btnEditCustom.TabIndex = 52;
            this.btnEditCustom.Text = "修改栏目(&E)";
            this.btnEditCustom.Click += new System.EventHandler(this.btnEditCustom_Click);
            // 
            // btnAddCustom
            // 
            this.btnAddCustom.Location = new System.Drawing.Point(99, 174);
            this.btnAddCustom.Name = "btnAddCustom";
            this.btnAddCustom.Size = new System.Drawing.Size(93, 24);
            this.btnAddCustom.TabIndex = 53;
            this.btnAddCustom.Text = "添加栏目(&A)";
            this.btnAddCustom.Click += new System.EventHandler(this.btnAddCustom_Click);
            // 
            // lvCustomList
            // 
            this.lvCustomList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvCustomList.FullRowSelect = true;
            this.lvCustomList.GridLines = true;
            this.lvCustomList.Location = new System.Drawing.Point(9, 48);
            this.lvCustomList.MultiSelect = false;
            this.lvCustomList.Name = "lvCustomList";
            this.lvCustomList.Size = new System.Drawing.Size(391, 120);
            this.lvCustomList.TabIndex = 50;
            this.lvCustomList.UseCompatibleStateImageBehavior = false;
            this.lvCustomList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "栏目名";
            this.columnHeader2.Width = 168;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(9, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 15);
            this.label6.TabIndex = 49;
            this.label6.Text = "自定义栏目:";
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.txtProperties);
            this.tabPage5.Controls.Add(this.label5);
            this.tabPage5.Controls.Add(this.txtDefaultLink);
            this.tabPage5.Controls.Add(this.label16);
            this.tabPage5.Controls.Add(this.label17);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(404, 352);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "同步信息";
            // 
            // txtProperties
            // 
            this.txtProperties.Location = new System.Drawing.Point(13, 126);
            this.txtProperties.Multiline = true;
            this.txtProperties.Name = "txtProperties";
            this.txtProperties.ReadOnly = true;
            this.txtProperties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProperties.Size = new System.Drawing.Size(359, 214);
            this.txtProperties.TabIndex = 54;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 15);
            this.label5.TabIndex = 36;
            this.label5.Text = "自定义属性(* 可选):";
            // 
            // txtDefaultLink
            // 
            this.txtDefaultLink.Location = new System.Drawing.Point(13, 69);
            this.txtDefaultLink.Name = "txtDefaultLink";
            this.txtDefaultLink.Size = new System.Drawing.Size(360, 23);
            this.txtDefaultLink.TabIndex = 52;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(10, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(136, 16);
            this.label16.TabIndex = 51;
            this.label16.Text = "栏目链接(* 可选):";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(10, 15);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(215, 30);
            this.label17.TabIndex = 53;
            this.label17.Text = "＊说明：如果指定栏目名称或栏目编号那么只会在同名栏目发布,特殊情况才需要填写,一般留空即可.";
            // 
            // ColumnConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(412, 408);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更多选项";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkLimit)).EndInit();
            this.groupAddLink.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
