/*
 * Shows a site's columns as a checklist and returns the ones the user ticks. The static
 * SelectColumn builds the form around a CollectorSite, shows it modally, and reads SelectedColumn
 * before the form is disposed, returning null unless the dialog closed with OK. The list view is
 * filled by ShowColumnList both at construction and from the refresh button, and each item's Tag
 * holds the SiteColumn that SelectedColumn later reads back.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace Valletor.ValmeTro.SmartCollector
{
    public partial class BatchCreateColumnForm : Form
    {
        /// <summary>
        /// Site passed in at construction, kept so the refresh button can rebuild the list from its
        /// Columns.
        /// </summary>
        CollectorSite collectorSite;

        BatchCreateColumnForm(CollectorSite site)
        {
            InitializeComponent();

            this.collectorSite = site;

            List<SiteColumn> columns = new List<SiteColumn>();
            foreach (SiteColumn column in site.Columns)
            {
                columns.Add(column);
            }

            ShowColumnList(columns);
            btnAddColumn.Enabled = false;

        }

        public static List<SiteColumn> SelectColumn(CollectorSite site)
        {
            using (BatchCreateColumnForm form = new BatchCreateColumnForm(site))
            {
                form.ShowDialog();
                // Closing the window or pressing Cancel gives a result other than OK, and the
                // caller gets null instead of an empty list.
                if (form.DialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }

                // Read inside the using block, while the list view still exists.
                return form.SelectedColumn;
            }
        }

        void ShowColumnList(List<SiteColumn> columns)
        {
            lvColumns.Items.Clear();
            foreach (SiteColumn column in columns)
            {
                // Columns whose ConfigLocation file is missing are not listed, so they can never
                // be selected.
                if (!System.IO.File.Exists(column.ConfigLocation)) continue;
                ListViewItem lvi = new ListViewItem(column.Name);
                lvi.SubItems.Add(column.Domain);
                lvi.Tag = column;
                lvColumns.Items.Add(lvi);
            }
        }



        /// <summary>
        /// 获取已选中的栏目
        /// </summary>
        public List<SiteColumn> SelectedColumn
        {
            get
            {
                // A new list on each read; with nothing ticked it is empty, not null.
                List<SiteColumn> selected = new List<SiteColumn>();
                foreach (ListViewItem lvi in lvColumns.CheckedItems)
                {
                    SiteColumn sc = lvi.Tag as SiteColumn;
                    selected.Add(sc);
                }

                return selected;
            }
        }


        void btnRefreshColumn_Click(object sender, EventArgs e)
        {
            ShowColumnList(collectorSite.Columns);
        }

        void btnAddColumn_Click(object sender, EventArgs e)
        {
        }
    }
}
