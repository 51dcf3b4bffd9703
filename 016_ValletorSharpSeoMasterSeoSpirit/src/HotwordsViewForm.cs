/*
 * Shows the words found on a web page, either from a background scan of the page or grouped by
 * server-supplied categories when the account is a professional one. LoadHotword must be called
 * after construction: it stores the url and picks the mode, and both paths end in LoadHotwords
 * filling the list on the UI thread. Scans run on pool threads through SeoDiagnosis.WordSpider,
 * and their results come back to the UI thread through Invoke and the ProcessHotwords delegate.
 * The category with id "0", added by LoadCategory, is the tree's way of asking for that same scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;

using Valletor.ValmeTro.Core;
using Valletor.ValmeTro.Online;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class HotwordsViewForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        #region IDisposable Members

        /// <summary>
        /// Disposes the designer's component container only on explicit disposal, before the base
        /// form releases itself.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvCategory = new System.Windows.Forms.TreeView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lvKeyword = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Panel panel5 = new System.Windows.Forms.Panel();
            this.pnlWaiting = new System.Windows.Forms.Panel();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.diggItem = new System.Windows.Forms.ToolStripLabel();
            System.Windows.Forms.Panel panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            panel5.SuspendLayout();
            this.pnlWaiting.SuspendLayout();
            this.toolStrip.SuspendLayout();
            panel4.SuspendLayout();
            this.SuspendLayout();         
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lvCategory);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(853, 500);
            this.splitContainer1.SplitterDistance = 227;
            this.splitContainer1.TabIndex = 3;
            // 
            // lvCategory
            // 
            this.lvCategory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCategory.HideSelection = false;
            this.lvCategory.Location = new System.Drawing.Point(0, 0);
            this.lvCategory.Name = "lvCategory";
            this.lvCategory.Size = new System.Drawing.Size(225, 498);
            this.lvCategory.TabIndex = 1;
            this.lvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.lvCategory_AfterSelect);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lvKeyword);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(panel5);
            this.splitContainer2.Panel2.Controls.Add(panel4);
            this.splitContainer2.Size = new System.Drawing.Size(620, 500);
            this.splitContainer2.TabIndex = 1;
            // 
            // lvKeyword
            // 
            this.lvKeyword.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvKeyword.FullRowSelect = true;
            this.lvKeyword.GridLines = true;
            this.lvKeyword.HideSelection = false;
            this.lvKeyword.Location = new System.Drawing.Point(147, 188);
            this.lvKeyword.MultiSelect = false;
            this.lvKeyword.Name = "lvKeyword";
            this.lvKeyword.Size = new System.Drawing.Size(171, 64);
            this.lvKeyword.TabIndex = 0;
            this.lvKeyword.UseCompatibleStateImageBehavior = false;
            this.lvKeyword.View = System.Windows.Forms.View.Details;
            this.lvKeyword.Visible = false;
            this.lvKeyword.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvKeyword_ItemCheck);
            this.lvKeyword.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvKeyword_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "关键词";
            this.columnHeader1.Width = 78;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "出现次数";
            // 
            // panel5
            // 
            panel5.Controls.Add(this.pnlWaiting);
            panel5.Controls.Add(this.txtKeywords);
            panel5.Controls.Add(this.toolStrip);
            panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            panel5.Location = new System.Drawing.Point(0, 32);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(618, 464);
            panel5.TabIndex = 1;
            // 
            // pnlWaiting
            // 
            this.pnlWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWaiting.Location = new System.Drawing.Point(0, 25);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(618, 439);
            this.pnlWaiting.TabIndex = 2;
            this.pnlWaiting.Visible = false;
            // 
            // txtKeywords
            // 
            this.txtKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKeywords.Location = new System.Drawing.Point(0, 25);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ReadOnly = true;
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtKeywords.Size = new System.Drawing.Size(618, 439);
            this.txtKeywords.TabIndex = 4;
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diggItem});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(618, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip1";
            // 
            // diggItem
            // 
            this.diggItem.Name = "diggItem";
            this.diggItem.Size = new System.Drawing.Size(28, 22);
            this.diggItem.Text = "表格";
            // 
            // panel4
            // 
            panel4.Controls.Add(this.label1);
            panel4.Controls.Add(this.lblCount);
            panel4.Controls.Add(this.cbSelectAll);
            panel4.Dock = System.Windows.Forms.DockStyle.Top;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(618, 32);
            panel4.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(373, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "总关键词数：";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(463, 9);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(14, 14);
            this.lblCount.TabIndex = 3;
            this.lblCount.Text = "0";
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Checked = true;
            this.cbSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSelectAll.Location = new System.Drawing.Point(5, 7);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(15, 14);
            this.cbSelectAll.TabIndex = 1;
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // HotwordsViewForm
            // 
            this.ClientSize = new System.Drawing.Size(853, 500);
            this.Controls.Add(this.splitContainer1);
            this.Name = "HotwordsViewForm";
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.Text = "专家级热词分布";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            this.pnlWaiting.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        private SplitContainer splitContainer1;
        private TreeView lvCategory;
        private SplitContainer splitContainer2;
        private Label label1;
        private Label lblCount;
        private CheckBox cbSelectAll;
        private ListView lvKeyword;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private TextBox txtKeywords;
        private Panel pnlWaiting;
        #endregion

        private IContainer components;        
        private ToolStrip toolStrip;
        private ToolStripItem diggItem;
        #region Constructor
        /// <summary>
        /// True only after LoadHotword takes the professional path; cbSelectAll_CheckedChanged does
        /// nothing while it is false.
        /// </summary>
        private bool canGetKeywords;

        /// <summary>
        /// The page the words are scanned from.
        /// </summary>
        private string url;

        /// <summary>
        /// Carries the scanned word list into Invoke so the controls are touched only on the form's
        /// thread.
        /// </summary>
        private delegate void ProcessHotwords( List<KeywordInfo> hotwords );

        public HotwordsViewForm()
        {
            InitializeComponent();
            lvCategory.Dock = DockStyle.Fill;
            toolStrip.Renderer = Global.ToolStripRender;
        }


        /// <summary>
        /// The Uri constructor throws on a malformed url before any state changes. Professional
        /// users get the category tree and choose words by category; others get the waiting panel
        /// and an immediate background scan.
        /// </summary>
        public void LoadHotword( string url )
        {
            Uri uri = new Uri( url );
            this.url = url;
            string host = uri.Host;
            bool isRegistered = UserService.Instance.IsRegistered;
            if ( UserService.Instance.IsProfession )
            {
                canGetKeywords = true;
                lvCategory.Dock = DockStyle.Left;
                lvCategory.Width = 150;
                LoadCategory();
            }
            else
            {
                canGetKeywords = false;
                lvCategory.Dock = DockStyle.None;
                lvCategory.Width = 0;
                lvKeyword.Visible = false;
                pnlWaiting.Visible = true;
                txtKeywords.Text = Global.SeoResource.GetString( "String230" );
                ThreadPool.QueueUserWorkItem( new WaitCallback( o => ProcessKeywords( ) ) );
            }
        }

        #endregion

        #region Method
        /// <summary>
        /// Calls the server synchronously on the UI thread. A null result shows a tip; a ResultCode
        /// of 0 means success, and any other code shows the server message or, if that is empty, a
        /// network-problem box.
        /// </summary>
        private void LoadCategory()
        {
            UserServiceKeywordsResult result = UserService.Instance.GetSupportKeywords();

            if (result == null)
            {
                TipForm.ShowTipForm(this, Global.SeoResource.GetString("String443"));
                return;
            }

            if ( result.ResultCode == 0 )
            {
                List<Category> categories = result.Categorys;

                // The entry with Id "0" is added only when the server sent at least one category;
                // lvCategory_AfterSelect treats that id as a request to scan the page instead of
                // querying the server.
                if ( categories.Count > 0 )
                {

                    Category commend = new Category( );
                    commend.Id = "0";
                    commend.CategoryName = "推荐关键词";
                    categories.Insert( 0, commend );
                }

                lvCategory.BeginUpdate();

                foreach ( Category item in categories )
                {
                    // Each node is keyed by the category id and keeps its Category in Tag, which
                    // lvCategory_AfterSelect reads back.
                    TreeNode tn = lvCategory.Nodes.Add(item.Id, item.CategoryName);
                    tn.Tag = item;
                }

                lvCategory.EndUpdate();
            }
            else
            {
                if ( result.Message != null && result.Message.Length > 0 )
                {
                    MessageBox.Show( result.Message, Global.SeoResource.GetString( "String130" ), MessageBoxButtons.OK, MessageBoxIcon.Information );
                }
                else
                {
                    MessageBoxes.NetworkProblems(this);
                }
            }
        }

        /// <summary>
        /// Any button other than left opens a one-entry menu over the hit row; empty space does
        /// nothing. A new menu is built on each click, and its handler captures that row's
        /// KeywordInfo.
        /// </summary>
        private void lvKeyword_MouseUp( object sender, MouseEventArgs e )
        {
            if ( e.Button == MouseButtons.Left ) return;

            System.Drawing.Point point = new System.Drawing.Point( e.X, e.Y );
            ListViewItem item = lvKeyword.HitTest( point ).Item;

            if ( item != null )
            {
                KeywordInfo hp = ( KeywordInfo ) item.Tag;
                ContextMenuStrip contextMenu = new ContextMenuStrip( );
                contextMenu.Items.Add( Global.SeoResource.GetString( "String333" ) );
                contextMenu.ItemClicked += new ToolStripItemClickedEventHandler( ( s, args ) =>
                {
                    if ( args.ClickedItem.Text == Global.SeoResource.GetString( "String333" ) )
                    {
                        Clipboard.Clear( );
                        Clipboard.SetDataObject( hp.Word );
                    }
                } );
                contextMenu.Show( lvKeyword, e.X, e.Y );
            }
        }

        /// <summary>
        /// ItemCheck is raised before the item's new state is applied, so these counts describe the
        /// list before this click. The box becomes Checked when every item is checked and it was
        /// not already Checked, Unchecked when none is, and Indeterminate in the remaining cases
        /// unless it already is.
        /// </summary>
        private void lvKeyword_ItemCheck( object sender, ItemCheckEventArgs e )
        {
            if ( lvKeyword.CheckedItems.Count == lvKeyword.Items.Count
            && cbSelectAll.CheckState != CheckState.Checked )
            {
                cbSelectAll.CheckState = CheckState.Checked;
            }
            else if ( lvKeyword.CheckedItems.Count < 1 )
            {
                cbSelectAll.CheckState = CheckState.Unchecked;
            }
            else if ( lvKeyword.CheckedItems.Count > 0
            && cbSelectAll.CheckState != CheckState.Indeterminate )
            {
                cbSelectAll.CheckState = CheckState.Indeterminate;
            }
        }


        /// <summary>
        /// Runs on a pool thread. The IsDisposed check keeps Invoke from being called on a form
        /// closed during the scan; the UI then swaps the waiting panel and text box for the list.
        /// </summary>
        private void ProcessKeywords( )
        {
            List<KeywordInfo> hotwords = SeoDiagnosis.WordSpider.GetKeywords( url );

            if ( this.IsDisposed ) return;

            this.Invoke( new ProcessHotwords( delegate( List<KeywordInfo> hws )
            {
                pnlWaiting.Visible = false;
                txtKeywords.Visible = false;
                lvKeyword.Visible = true;
                lvKeyword.Dock = DockStyle.Fill;
                LoadHotwords(hws);
            } ), hotwords );


        }

        /// <summary>
        /// Shows the words with their counts.
        /// </summary>
        private void LoadHotwords( List<KeywordInfo> hotwords )
        {
            // Must run on the UI thread. BeginUpdate holds repainting until every row is added;
            // each row keeps its KeywordInfo in Tag for the context menu, and the label shows the
            // total, for example 35 for a 35-word list.
            lvKeyword.BeginUpdate();
            lvKeyword.Items.Clear();
            foreach ( KeywordInfo k in hotwords )
            {
                ListViewItem item = lvKeyword.Items.Add( k.Word );
                item.SubItems.Add( k.Count.ToString( ) );
                item.Tag = k;
            }
            lvKeyword.EndUpdate();
            lblCount.Text = hotwords.Count.ToString( );
        }
        #endregion

        #region Event
        /// <summary>
        /// Checked ticks every row and Unchecked clears them all; Indeterminate, set by
        /// lvKeyword_ItemCheck, leaves the rows alone. The label then shows the number of selected
        /// rows.
        /// </summary>
        private void cbSelectAll_CheckedChanged( object sender, EventArgs e )
        {
            if ( !canGetKeywords ) return;

            if ( cbSelectAll.CheckState == CheckState.Checked )
            {
                lvKeyword.Focus();
                foreach ( ListViewItem item in lvKeyword.Items )
                {
                    item.Checked = true;
                }
            }
            else if ( cbSelectAll.CheckState == CheckState.Unchecked )
            {
                lvKeyword.Focus();
                foreach ( ListViewItem item in lvKeyword.Items )
                {
                    item.Checked = false;
                }
            }
            lblCount.Text = lvKeyword.SelectedItems.Count.ToString( );
        }

        /// <summary>
        /// Clears the list, shows the main form's ld control and resets the select-all box before
        /// loading. Id "0" scans the page on a pool thread and hides ld when the rows arrive; any
        /// other numeric id is fetched from the server.
        /// </summary>
        private void lvCategory_AfterSelect( object sender, TreeViewEventArgs e )
        {
            lvKeyword.Items.Clear();
            Program.MainForm.ld.Visible = true;
            Category category = ( Category )e.Node.Tag;
            int categoryId = 0;

            cbSelectAll.CheckState = CheckState.Unchecked;
            lblCount.Text = "0";


            if ( !int.TryParse( category.Id, out categoryId ) )
            {
                return;
            }

            UserServiceKeywordsResult result = null;

            if ( category.Id == "0" )
            {
                ThreadPool.QueueUserWorkItem( new WaitCallback( ( o ) =>
                {
                    List<KeywordInfo> hotwords = SeoDiagnosis.WordSpider.GetKeywords( url );

                    if ( this.IsDisposed ) return;

                    this.Invoke( new ProcessHotwords( ( hws ) =>
                    {
                        Program.MainForm.ld.Visible = false;
                        LoadHotwords(hws);
                    } ), hotwords );
                } ) );
                return;
            }

            // Blocks the UI thread until the server answers; only a ResultCode of 0 hides ld and
            // fills the list.
            result = UserService.Instance.GetKeywordsByCategory( categoryId );


            if ( result.ResultCode == 0 )
            {
                Program.MainForm.ld.Visible = false;

                List<KeywordInfo> keywords = result.Keywords;
                LoadHotwords(keywords);
            }
        }
        #endregion


    }
}
