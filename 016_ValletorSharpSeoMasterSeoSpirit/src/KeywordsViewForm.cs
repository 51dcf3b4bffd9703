/*
 * Shows the collector assembly's keyword view as the whole content of a form. The constructor
 * builds that view in InitializeComponent, and ShowList hands a keyword list and a comparer
 * straight to it, so the form does no sorting or display work of its own. The nested
 * CompareKeyword and OrderField let callers choose a sort field without naming the collector's own
 * types. Each OrderField value is converted to the view's enum by its number.
 */
extern alias collector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using collector::Valletor.ValmeTro.SmartCollector;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The related-keywords view: a window around the collector's keyword view (KeywordsViewControl),
    /// which lists the dictionary's keywords and those typed in with their index, result count, price and ad heat.
    /// </summary>
    public class KeywordsViewForm : DotNetMagicForm
    {
        private ToolStrip toolStrip;
        private ToolStripLabel lblRightInfo;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel lblKeyword;
        private ToolStripComboBox txtKeyword;
        private ToolStripButton btnQuery;
        private List<collector::Valletor.ValmeTro.SmartCollector.KeywordInfo> currentList;
        private bool canGetKeywords;
        private IContainer components;
        private ListView lvKeyword;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ImageList imageList1;
        private SplitContainer splitContainer1;
        private TextBox txtKeywords;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private CheckBox cbSelectAll;
        private Label lblCount;
        private ToolTip toolTip1;
        private Panel pnlWaiting;
        private Label label1;
        /// <summary>
        /// Only InitializeComponent sets this field, and ShowList uses it, so the form must be
        /// constructed before any list is shown.
        /// </summary>
        private KeywordsViewControl view;

        public KeywordsViewForm()
        {
            this.InitializeComponent();
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
        }

        private void DelayLoad(object o)
        {
        }

        private void DoGetKeyword()
        {
        }

        private void BuildToolbar()
        {
        }

        private void BindKeywords()
        {
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
        }

        public void ShowList(List<collector::Valletor.ValmeTro.SmartCollector.KeywordInfo> klist, CompareKeyword ck)
        {
            // The nested CompareKeyword derives from the view's comparer, so ck is passed on as it
            // is, with no conversion.
            view.ShowList(klist, ck);
        }

        private void filterItem_Click(object sender, EventArgs e)
        {
            
        }

        private void lvKeywords_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }

        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void lvKeywords_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void lvKeywords_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
        }

        private void ProcessKeywords()
        {
        }

        private void lvKeyword_DoubleClick(object sender, EventArgs e)
        {
        }

        private void lvKeyword_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call and only when it exists,
            // while the base call always runs.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The view is the Control of a KeywordsViewContent built on a new KeywordsContent, and the
        /// cast throws InvalidCastException if that control is of another type. Docking makes the
        /// view fill the 700 by 450 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.view = (KeywordsViewControl)new KeywordsViewContent(new KeywordsContent()).Control;
            this.view.Dock = DockStyle.Fill;
            this.Controls.Add(this.view);
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Text = "相关关键词";
        }

        /// <summary>
        /// Orders KeywordInfo items by the field chosen at construction, through the collector view's
        /// comparer, so an instance can be passed straight to List&lt;T&gt;.Sort or to ShowList.
        /// </summary>
        public class CompareKeyword : KeywordsViewControl.CompareKeyword
        {
            private OrderField field;

            public CompareKeyword(OrderField f)
                : base((KeywordsViewControl.OrderField)f)
            {
                field = f;
            }
        }
        public enum OrderField
        {
            关键词,
            百度指数,
            谷歌指数,
            谷歌定价,
            广告热度
        }
    }
}
