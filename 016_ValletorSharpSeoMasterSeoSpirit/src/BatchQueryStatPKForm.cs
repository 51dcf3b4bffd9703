/*
 * A batch query form for a PK group of sites, built on BatchQueryForm with an empty start URL and
 * nothing done when a document completes. RefreshAllSite hooks a click handler on each INPUT child
 * of the page's divInfo element. A click checks every list item whose text matches the clicked
 * element's trimmed text. After confirmation, btnRefresh_Click re-adds every listed site to the PK
 * session with caching off, then submits the form.
 */
using System;
using Valletor.SharpSeoMaster.SeoSpirit;
using System.Windows.Forms;
using ICSharpCode.Core;
using Valletor.SharpSeoMaster.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class BatchQueryStatPKForm : BatchQueryForm
    {
        protected override string InitUrl
        {
            get { return @""; }
        }

        protected override void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        private void RefreshAllSite()
        {
            {
                // Throws if the document has no divInfo element, and each call adds one more
                // handler per input.
                foreach (HtmlElement he in webBrowser1.Document.GetElementById("divInfo").Children)
                {
                    if (he.TagName == "INPUT")
                    {
                        he.Click += new HtmlElementEventHandler(he_Click);
                    }
                }
                return;
            }
        }

        void he_Click(object sender, HtmlElementEventArgs e)
        {
            // The element comes from e.ToElement, not the sender, and with no element or text
            // nothing happens.
            HtmlElement elementDiv = e.ToElement;
            if (elementDiv == null || elementDiv.InnerText == null) return;
            foreach (ListViewItem lvi in lvStat.Items)
            {
                if (lvi.Text == elementDiv.InnerText.Trim())
                {
                    lvi.Checked = true;
                    TheListItemChanged(null, null);
                }

            }

        }

        private void btnRefresh_Click(object sender, HtmlElementEventArgs e)
        {
            if (lvStat.Items.Count == 0)
            {
                MessageBox.Show("No PK site selected!");
                return;
            }
            IBaiduKeywordPKSession pk = PriceEvalSystemSession.BaiduKeywordPKSession;

            if (pk == null) return;
            // Caching is turned off before sites are removed and re-added, so the following submit
            // reads fresh data rather than cached results.
            pk.Cache = false;
            pk.MinuteOfCache = 10;
            if (MessageBox.Show("Refresh all sites of the pk group?", "Refresh sites", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                foreach (ListViewItem lvi in lvStat.Items)
                {
                    // Per site the order is remove, create through WebsiteFactory, then add back.
                    pk.RemovePk(lvi.Text);
                    WebsiteFactory.CreateSite(lvi.Text);
                    pk.AddPk(lvi.Text);
                }
                btnSubmitForm_Click(sender, e);
            }
        }
    }
}
