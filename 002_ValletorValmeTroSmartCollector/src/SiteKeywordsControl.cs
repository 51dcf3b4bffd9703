/*
 * A WinForms control for picking a site, listing that site's keywords in a checkable list and
 * adding keywords by hand. On construction it fills the site combo box from a cached keywords
 * file. If that file is missing, it builds the cache by asking the search service about each
 * bookmark in the collector's bookmark groups. Each cached record is one comma-separated string,
 * with the site first and its keywords after it. Querying reads that cache for the chosen site and
 * falls back to the service, while the select-all box and the item-check handlers keep the list
 * and checkbox in step.
 */
#region Using Directives
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Wcf.Search;
using Valletor.ValmeTro.Client.Web;
#endregion

namespace Valletor.ValmeTro.SmartCollector
{
	public class SiteKeywordsControl : UserControl
	{
        /// <summary>
        /// Starts true so the suggestion link works before any query; ProcessKeywords sets it true
        /// only when the service returns no results for a site.
        /// </summary>
        private bool canGetKeywords = true;
        private ToolStrip toolStrip;
        private ToolStripItem filterItem;
        private ToolStripLabel lblKeyword;
        private ToolStripComboBox txtDomain;
        private ToolStripButton btnQuery;
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer2;
        private Label lblCount;
        private CheckBox cbSelectAll;
        private ListView lvKeyword;
        private ColumnHeader columnHeader1;
        private TextBox txtKeywords;
        private LinkLabel linkLabel1;
        private Button btnAddKeywords;

		public SiteKeywordsControl()
		{
			// Must run before BuildToolbar, which adds filterItem, txtDomain and btnQuery to the
			// toolbar; all three are created here.
			InitializeComponent();
            this.BuildToolbar();
            // 绑定站点
            this.BindDomains();
        }

        private void BindDomains()
        {
            // An existing cache file wins outright, so bookmarks added later do not appear until
            // the file is removed.
            if (File.Exists(SiteKeywordsHelper.KeywordsFile))
            {
                string content = FileIOHelper.ReadFile(SiteKeywordsHelper.KeywordsFile);
                List<string> siteKeywordsList = Serializer.Deserialize<List<string>>(content);
                foreach (string domainKeywords in siteKeywordsList)
                    this.txtDomain.Items.Add(domainKeywords.Split(',')[0]);
                if (this.txtDomain.Items.Count > 0)
                    this.txtDomain.SelectedIndex = 0;
                return;
            }
            List<string> siteList = new List<string>();
            // The cast throws InvalidCastException if the collector view is not a
            // ContentHeterogeneousView.
            foreach(IContentGroup cg in ((ContentHeterogeneousView)SharpToogetherService.Instance.CollectorView).ContentGroups)
            {
                if (cg is BookmarkContentGroup)
                {
                    if (((BookmarkContentGroup)cg).Bookmarks.Count == 0) continue;

                    List<string> bookmarks = ((BookmarkContentGroup)cg).Bookmarks;
                    foreach (string bookmark in bookmarks)
                    {
                        this.txtDomain.Items.Add(bookmark);
                        List<string> bookmarkKeywords = this.GetSiteKeywords(bookmark);
                        // A record ends with a trailing comma: "a.com" with keywords seo and vps
                        // becomes "a.com,seo,vps,", and one with no keywords becomes "a.com,".
                        string bookmarkKeywordsRecord = bookmark + ",";
                        foreach(string bookmarkKeyword in bookmarkKeywords)
                            bookmarkKeywordsRecord += bookmarkKeyword + ",";
                        siteList.Add(bookmarkKeywordsRecord);
                    }
                }
            }

            string text = Serializer.Serialize(siteList);
            // The file is written even when no bookmarks were found, so later calls take the
            // cached path.
            FileIOHelper.WriteFile(SiteKeywordsHelper.KeywordsFile, text);
            if (this.txtDomain.Items.Count > 0)
                this.txtDomain.SelectedIndex = 0;
        }

        /// <summary>
        /// Makes one service call per domain and returns the "Abstract" property of each result.
        /// </summary>
        private List<string> GetSiteKeywords(string domain)
        {
            Valletor.ValmeTro.Client.Web.SearchService searcheService = new Valletor.ValmeTro.Client.Web.SearchService();
            List<SearchResult> results = searcheService.GetKeyWordsByDomain(domain);
            List<string> siteWords = new List<string>();
            foreach (SearchResult sr in results)
                siteWords.Add(sr.GetPropertyValue("Abstract"));
            return siteWords;
        }

        private void lvKeyword_MouseUp(object sender, MouseEventArgs e)
        {
            // With an empty list both counts are 0, so select-all becomes checked; a change here
            // raises cbSelectAll_CheckedChanged, which sets every item to the same state.
            this.cbSelectAll.Checked = lvKeyword.CheckedIndices.Count == this.lvKeyword.Items.Count;
        }

        /// <summary>
        /// ItemCheck is raised before the item's state changes, so the full recount is left to
        /// lvKeyword_MouseUp.
        /// </summary>
        private void lvKeyword_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Unchecking an item clears select-all without raising its CheckedChanged handler,
            // so the other items keep their state.
            if (e.CurrentValue != e.NewValue && e.NewValue == CheckState.Unchecked && this.cbSelectAll.Checked)
            {
                this.cbSelectAll.CheckedChanged -= new EventHandler(this.cbSelectAll_CheckedChanged);
                this.cbSelectAll.Checked = false;
                this.cbSelectAll.CheckedChanged += new EventHandler(this.cbSelectAll_CheckedChanged);
            }
        }

        private void ProcessKeywords()
		{   
            string domain = this.txtDomain.Text;
            this.lvKeyword.Items.Clear();
            if (File.Exists(SiteKeywordsHelper.KeywordsFile))
            {
                string content = FileIOHelper.ReadFile(SiteKeywordsHelper.KeywordsFile);
                List<string> siteKeywordsList = Serializer.Deserialize<List<string>>(content);
                foreach (string siteKeywords in siteKeywordsList)
                {
                    string[] siteKeywordsPart = siteKeywords.Split(',');
                    // The site comparison ignores case, so "A.com" typed in the box matches the
                    // record "a.com,seo,".
                    if (siteKeywordsPart[0].ToLower() != domain.ToLower()) continue;
                    for (int i = 1; i < siteKeywordsPart.Length; i++)
                    {
                        // Skips the empty part that the trailing comma of each record produces.
                        if (siteKeywordsPart[i].Length == 0) continue;
                        this.lvKeyword.Items.Add(siteKeywordsPart[i]);
                    }
                    // Only the first matching record is used; cached items are added unchecked,
                    // and canGetKeywords is left unchanged.
                    return;
                }
            }
            // 如果配置文件中，查不到相应的站点Keywords，则从服务器中读取
            Valletor.ValmeTro.Client.Web.SearchService searcheService = new Valletor.ValmeTro.Client.Web.SearchService();
            List<SearchResult> results = searcheService.GetKeyWordsByDomain(domain);

            foreach (SearchResult sr in results)
                this.lvKeyword.Items.Add(sr.GetPropertyValue("Abstract"));
            // Only a service lookup that finds nothing enables the suggestion link.
            this.canGetKeywords = results.Count <= 0;
            // Checks every fetched item; BeginUpdate holds repainting until the loop ends, and
            // each check raises ItemCheck with NewValue Checked, which leaves select-all alone.
            this.lvKeyword.BeginUpdate();
            for (int i = 0; i < this.lvKeyword.Items.Count; i++)
                this.lvKeyword.Items[i].Checked = true;
            this.lvKeyword.EndUpdate();
        }

        /// <summary>
        /// When items are unchecked here, select-all is already false, so lvKeyword_ItemCheck does
        /// not unhook or reset anything.
        /// </summary>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            this.lvKeyword.BeginUpdate();
            for (int i = 0; i < this.lvKeyword.Items.Count; i++)
				this.lvKeyword.Items[i].Checked = this.cbSelectAll.Checked;
            this.lvKeyword.EndUpdate();
        }

        private void BuildToolbar()
        {
            // The array order sets the toolbar order: label, combo box, then button.
            ToolStripItem[] toolbarItems =
                        new ToolStripItem[] { this.filterItem, this.txtDomain, this.btnQuery };
            foreach (ToolStripItem item in toolbarItems)
                this.toolStrip.Items.Add(item);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.ProcessKeywords();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The suggested keywords are appended after any existing items without clearing the
            // list, and only while canGetKeywords is true.
            if (this.canGetKeywords)
            {
                this.lvKeyword.Items.Add("豆瓣");    this.lvKeyword.Items.Add("知乎");
                this.lvKeyword.Items.Add("VPS");    this.lvKeyword.Items.Add("Python");
                this.lvKeyword.Items.Add("铁路");   this.lvKeyword.Items.Add("SNS");
                this.lvKeyword.Items.Add("SEO");    this.lvKeyword.Items.Add("Python语言");
                this.lvKeyword.Items.Add("上传速度测试");   this.lvKeyword.Items.Add("网站建设");
                this.lvKeyword.Items.Add("自媒体时代");     this.lvKeyword.Items.Add("学习Python");
            }
        }

        private void btnAddKeywords_Click(object sender, EventArgs e)
        {
            // Replaces the whole list; parts are not trimmed, so "a, b" yields "a" and " b", and
            // an empty box yields one empty item.
            this.lvKeyword.Items.Clear();
            IList<string> keywords = this.txtKeywords.Text.Split(',');
            foreach(string keyword in keywords)
                this.lvKeyword.Items.Add(keyword);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls are released by
            // base.Dispose.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls; filterItem is set to lblKeyword here, and the
        /// toolbar items are not added to toolStrip until BuildToolbar runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new ToolStrip();
            this.lblKeyword = new ToolStripLabel();
            this.txtDomain = new ToolStripComboBox();
            this.btnQuery = new ToolStripButton();
            this.splitContainer2 = new SplitContainer();
            this.lblCount = new Label();
            this.cbSelectAll = new CheckBox();
            this.lvKeyword = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.txtKeywords = new TextBox();
            this.linkLabel1 = new LinkLabel();
            this.btnAddKeywords = new Button();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip
            //
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(500, 25);
            this.toolStrip.TabIndex = 0;
            //
            // lblKeyword
            //
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.Text = "站点:";
            this.filterItem = this.lblKeyword;
            //
            // txtDomain
            //
            this.txtDomain.ComboBox.ImeMode = ImeMode.Disable;
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new Size(200, 25);
            //
            // btnQuery
            //
            this.btnQuery.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 25);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            //
            // splitContainer2.Panel1
            //
            this.splitContainer2.Panel1.Controls.Add(this.lblCount);
            this.splitContainer2.Panel1.Controls.Add(this.cbSelectAll);
            this.splitContainer2.Panel1.Controls.Add(this.lvKeyword);
            //
            // splitContainer2.Panel2
            //
            this.splitContainer2.Panel2.Controls.Add(this.txtKeywords);
            this.splitContainer2.Panel2.Controls.Add(this.linkLabel1);
            this.splitContainer2.Panel2.Controls.Add(this.btnAddKeywords);
            this.splitContainer2.Size = new Size(500, 375);
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.TabIndex = 1;
            //
            // lblCount
            //
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(80, 8);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(0, 12);
            this.lblCount.TabIndex = 2;
            //
            // cbSelectAll
            //
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Checked = true;
            this.cbSelectAll.CheckState = CheckState.Checked;
            this.cbSelectAll.Location = new Point(6, 6);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new Size(48, 16);
            this.cbSelectAll.TabIndex = 1;
            this.cbSelectAll.Text = "全选";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new EventHandler(this.cbSelectAll_CheckedChanged);
            //
            // lvKeyword
            //
            this.lvKeyword.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvKeyword.CheckBoxes = true;
            this.lvKeyword.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.lvKeyword.FullRowSelect = true;
            this.lvKeyword.HideSelection = false;
            this.lvKeyword.Location = new Point(0, 28);
            this.lvKeyword.Name = "lvKeyword";
            this.lvKeyword.Size = new Size(500, 272);
            this.lvKeyword.TabIndex = 0;
            this.lvKeyword.UseCompatibleStateImageBehavior = false;
            this.lvKeyword.View = View.Details;
            this.lvKeyword.ItemCheck += new ItemCheckEventHandler(this.lvKeyword_ItemCheck);
            this.lvKeyword.MouseUp += new MouseEventHandler(this.lvKeyword_MouseUp);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "关键词";
            this.columnHeader1.Width = 460;
            //
            // txtKeywords
            //
            this.txtKeywords.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtKeywords.Location = new Point(6, 6);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.Size = new Size(400, 60);
            this.txtKeywords.TabIndex = 0;
            //
            // linkLabel1
            //
            this.linkLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(412, 50);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(77, 12);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "推荐关键词";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            //
            // btnAddKeywords
            //
            this.btnAddKeywords.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAddKeywords.Location = new Point(412, 6);
            this.btnAddKeywords.Name = "btnAddKeywords";
            this.btnAddKeywords.Size = new Size(80, 23);
            this.btnAddKeywords.TabIndex = 1;
            this.btnAddKeywords.Text = "添加关键词";
            this.btnAddKeywords.UseVisualStyleBackColor = true;
            this.btnAddKeywords.Click += new EventHandler(this.btnAddKeywords_Click);
            //
            // SiteKeywordsControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.toolStrip);
            this.Name = "SiteKeywordsControl";
            this.Size = new Size(500, 400);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}

    /// <summary>
    /// 站点关键词与数据绑定
    /// </summary>
    public class KeywordsContentBinding : IContentBinding
    {
        /// <summary>
        /// Accepts exactly the three content types handled by CreateContent.
        /// </summary>
        public bool CanCreateContent(IContent content)
        {
            return content is KeywordsContent || content is SitekeywordsContent || content is HotwordsContent;
        }

        /// <summary>
        /// Any content that is neither KeywordsContent nor HotwordsContent gets a
        /// SiteKeywordsViewContent, so callers should check CanCreateContent first.
        /// </summary>
        public ITaskViewContent CreateContent(IContent content)
        {
            if (content is KeywordsContent)
                return new KeywordsViewContent(content);
            if (content is HotwordsContent)
                return new HotwordsViewContent(content);
            return new SiteKeywordsViewContent(content);
        }
    }

    /// <summary>
    /// 关键词内容
    /// </summary>
    public class KeywordsContent : IContent
    {
        public string ContentType { get { return ""; } }

        /// <summary>
        /// 关键词界面的文件夹（文字表 trans.cfg）
        /// </summary>
        public string SaveToPath = Path.Combine(CollectorSetting.DataFolder, "keywords");
        /// <summary>
        /// Backing field for ProjectBrowser, created on first access.
        /// </summary>
        private KeywordsProjectBrowser projectBrowser;

        public KeywordsProjectBrowser ProjectBrowser
        {
            get
            {
                // Uses SaveToPath as it is at first access; changing SaveToPath later does not
                // affect an existing browser.
                if (projectBrowser == null)
                    projectBrowser = new KeywordsProjectBrowser(SaveToPath);
                return projectBrowser;
            }
        }

        /// <summary>
        /// 词库中的关键词
        /// </summary>
        public IEnumerable<string> Keywords
        {
            // Each read goes to DataDictFactory.Current; nothing is cached here.
            get { return DataDictFactory.Current.GetKeywords(); }
        }

        /// <summary>
        /// Every instance shares one hash code; Equals is not overridden, so equality stays by
        /// reference.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// 热点内容
    /// </summary>
    public class HotwordsContent : IContent
    {
        public string ContentType { get { return ""; } }

        /// <summary>
        /// As in KeywordsContent, every instance hashes to the same value while equality stays by
        /// reference.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Unlike the other two content types, this one keeps the default per-instance hash code.
    /// </summary>
    public class SitekeywordsContent : IContent
    {
        public string ContentType { get { return ""; } }
    }
}
