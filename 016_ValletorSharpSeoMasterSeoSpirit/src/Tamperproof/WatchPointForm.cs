/*
 * Dialog for editing one watch point. The constructor copies the watch point's URL, warning flags
 * and stored snapshot into the controls. The refresh button replaces the snapshot with freshly
 * fetched content, and the view buttons list parts of the parsed snapshot. OK copies everything
 * back onto the watch point.
 */
using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Measure;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using Crownwood.DotNetMagic.Common;
namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    public partial class WatchPointForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        protected DateTime SnapshotDate
        {
            get;
            set;
        }
        WatchPoint watchPoint;
        /// <summary>
        /// Parsed form of snapshotcontent, rebuilt on every ShowSnapshot call; every view button
        /// reads it, so they show the last snapshot loaded rather than the live page.
        /// </summary>
        HtmlDocument snapshotDoc;
        DateTime snapshotDate;
        string snapshotcontent;

        public WatchPointForm(WatchPoint watchpoint, SiteInfo si) {
            InitializeComponent();
            watchPoint = watchpoint;
            lblSiteUrl.Text = si == null ? "" : si.Url;
            txtUrl.Text = watchpoint.Url;
            cbFullWatch.Checked = watchpoint.FullMatchWarn;
            cbHeadWatch.Checked = watchpoint.HeadMatchWarn;
            cbScript.Checked = watchpoint.ScriptMatchWarn;
            cbOutlink.Checked = watchpoint.OutlinkMatchWarn;
            cbIframe.Checked = watchpoint.IFrameMatchWarn;
            cbObject.Checked = watchpoint.ObjectMatchWarn;
            ShowSnapshot(watchpoint.SnapshotContent, watchpoint.SnapshotDate);
        }

        private void ShowSnapshot(string content, DateTime date)
        {
            // A null snapshot becomes an empty string, so LoadHtml and the text box always get a
            // string.
            snapshotcontent = content ?? "";
            snapshotDate = date;
            SnapshotDate = date;
            snapshotDoc = new HtmlDocument();
            snapshotDoc.LoadHtml(snapshotcontent);
            txtSnapshotContent.Text = snapshotcontent;
            // DateTime.MinValue is shown as a blank label rather than as a date in year 0001.
            lblSnapshotDate.Text = date == DateTime.MinValue ? "" : date.ToString();
        }

        private void btnRefreshSnapshot_Click(object sender, EventArgs e)
        {
            // Url and Status are written to the watch point at once and stay even if the dialog is
            // cancelled, while the new snapshot reaches the watch point only through OK.
            watchPoint.Url = txtUrl.Text;
            // The user accepts the page as it is now: the point is watched from this snapshot on (a suspended one again).
            watchPoint.Status = WatchStatus.Watching;
            ShowSnapshot(watchPoint.GetContent(), DateTime.Now);
        }

        private void ShowList(System.Collections.Generic.List<string> items)
        {
            // Items are shown one per line, joined with CRLF, the line break a Windows text box
            // displays; an empty list clears the box.
            txtSnapshotContent.Text = string.Join("\r\n", items.ToArray());
        }

        private void btnViewContent_Click(object sender, EventArgs e) { txtSnapshotContent.Text = snapshotcontent; }
        private void btnViewHead_Click(object sender, EventArgs e) { ShowList(watchPoint.GetHeadInfo(snapshotDoc)); }
        private void btnViewScript_Click(object sender, EventArgs e) { ShowList(watchPoint.GetScriptInfo(snapshotDoc)); }
        private void btnViewIframe_Click(object sender, EventArgs e) { ShowList(watchPoint.GetIFrameInfo(snapshotDoc)); }
        private void btnViewObject_Click(object sender, EventArgs e) { ShowList(watchPoint.GetObjectInfo(snapshotDoc)); }
        /// <summary>
        /// Outbound links are judged against the URL now in the text box, which may differ from the
        /// one the snapshot was taken from.
        /// </summary>
        private void btnViewOutlink_Click(object sender, EventArgs e) { ShowList(watchPoint.GetOutlinkInfo(snapshotDoc, txtUrl.Text)); }

        private void btnOK_Click(object sender, EventArgs e)
        {
            watchPoint.Url = txtUrl.Text;
            watchPoint.SnapshotContent = snapshotcontent;
            watchPoint.SnapshotDate = snapshotDate;
            watchPoint.FullMatchWarn = cbFullWatch.Checked;
            watchPoint.HeadMatchWarn = cbHeadWatch.Checked;
            watchPoint.ScriptMatchWarn = cbScript.Checked;
            watchPoint.OutlinkMatchWarn = cbOutlink.Checked;
            watchPoint.IFrameMatchWarn = cbIframe.Checked;
            watchPoint.ObjectMatchWarn = cbObject.Checked;
            // Setting DialogResult closes a form shown with ShowDialog and lets the caller tell OK
            // from cancel.
            DialogResult = DialogResult.OK;
        }
    }
}
