/*
 * Batch site-traffic window built on BatchQueryForm, supplying empty defaults that subclasses
 * override for the start URL, list-item style, border width and per-site stat HTML. Whenever the
 * browser finishes loading a document, the controls are enabled again. Refreshing first stops all
 * running threads through m_Threads. A click on a page element reads the site id stored in that
 * element's siteId attribute.
 */
using System.Windows.Forms;
using Valletor.SharpShooter.Core;
using Valletor.ValmeTro.Core;
using Crownwood.DotNetMagic.Forms;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.Schema;
using Valletor.SharpSeoMaster.Webmaster;



namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 批量查询网站流量信息窗口
    /// </summary>
    public class BatchQueryStatForm : BatchQueryForm
    {
        protected HtmlElement heButton = null;

        protected override string InitUrl
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// This runs on every completed document load, not only the first.
        /// </summary>
        protected override void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {


            EnableControls();

        }


        protected virtual string LIStyle
        {
            get
            {
                return "";
            }
        }
        protected virtual string BorderWidth
        {
            get
            {
                return "";
            }
        }

        public virtual string GetSiteStatHtml(string id)
        {
            return "";
        }

        #region ButtonClickEvents

 

        void RefreshAllSite()
        {
            // Running query threads are stopped before the document is read, so no earlier pass
            // keeps working during a refresh.
            m_Threads.CloseAllThread();

            HtmlDocument doc = this.wb.Document;

        }

        private void he_Click(object sender, HtmlElementEventArgs e)
        {


            HtmlElement he = (HtmlElement)sender;
            string siteId = he.GetAttribute("siteId");


            BrowserForm bf = new BrowserForm((Valletor.SharpSeoMaster.SeoSpirit.MainBaseForm)this, 1);

        }

        private void btnRefresh_Click(object sender, HtmlElementEventArgs e)
        {
            RefreshAllSite();

        }

        #endregion


    }

}
