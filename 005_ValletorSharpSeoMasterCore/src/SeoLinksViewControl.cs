using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using HtmlAgilityPack;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Page links analysis: lists every link of the page with its text, address, whether it stays
    /// on the site and whether it is nofollow. The page is read on a worker thread.
    /// </summary>
    public class SeoLinksViewControl : UserControl
    {
        private SeoViewContent viewContent;
        private SeoLinksContent content;
        private ListView lvLinks;
        private Label lblInfo;

        public SeoLinksViewControl(SeoViewContent viewContent)
        {
            this.viewContent = viewContent;
            this.content = viewContent.getContent() as SeoLinksContent;
            InitializeComponent();
            lblInfo.Text = "正在分析 " + content.Url + " ...";
        }

        /// <summary>
        /// The page is read once the control is first shown, so the result can be posted to it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Thread thread = new Thread(new ThreadStart(LoadLinks));
            thread.IsBackground = true;
            thread.Start();
        }

        void InitializeComponent()
        {
            this.lvLinks = new System.Windows.Forms.ListView();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvLinks
            // 
            this.lvLinks.Columns.Add("链接文字", 200);
            this.lvLinks.Columns.Add("地址", 360);
            this.lvLinks.Columns.Add("类型", 60);
            this.lvLinks.Columns.Add("rel", 70);
            this.lvLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLinks.FullRowSelect = true;
            this.lvLinks.GridLines = true;
            this.lvLinks.Name = "lvLinks";
            this.lvLinks.View = System.Windows.Forms.View.Details;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Height = 20;
            // 
            // SeoLinksViewControl
            // 
            this.Controls.Add(this.lvLinks);
            this.Controls.Add(this.lblInfo);
            this.Name = "SeoLinksViewControl";
            this.Size = new System.Drawing.Size(656, 451);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One row per link: text, absolute address, "站内" or "站外", and "nofollow" or "".
        /// Script and mail links are left out.
        /// </summary>
        public static List<string[]> GetLinks(string html, string pageUrl)
        {
            List<string[]> rows = new List<string[]>();
            Uri page = new Uri(pageUrl);
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html ?? "");
            HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//a[@href]");
            if (nodes == null)
            {
                return rows;
            }
            foreach (HtmlNode node in nodes)
            {
                Uri uri;
                if (!Uri.TryCreate(page, HtmlEntity.DeEntitize(node.GetAttributeValue("href", "")), out uri) || !uri.Scheme.StartsWith("http"))
                {
                    continue;
                }
                string rel = node.GetAttributeValue("rel", "").ToLower().Contains("nofollow") ? "nofollow" : "";
                string type = uri.Host.ToLower() == page.Host.ToLower() ? "站内" : "站外";
                rows.Add(new string[] { HtmlEntity.DeEntitize(node.InnerText).Trim(), uri.AbsoluteUri, type, rel });
            }
            return rows;
        }

        void LoadLinks()
        {
            List<string[]> rows = GetLinks(CachedHtmlGetter.GetUrlContent(content.Url), content.Url);
            BeginInvoke(new MethodInvoker(delegate
            {
                int inside = 0;
                lvLinks.BeginUpdate();
                foreach (string[] row in rows)
                {
                    lvLinks.Items.Add(new ListViewItem(row));
                    if (row[2] == "站内")
                    {
                        inside++;
                    }
                }
                lvLinks.EndUpdate();
                lblInfo.Text = content.Url + "：共 " + rows.Count + " 个链接，站内 " + inside + " 个，站外 " + (rows.Count - inside) + " 个。";
            }));
        }
    }
}
