using System;
using System.Threading;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Friend-link management: the partner sites kept for this site's host (FriendLinkManager).
    /// Links can be added and removed, and the check reads each partner page to see whether it
    /// still links back to the host.
    /// </summary>
    public class SeoFriendLinksViewControl : UserControl
    {
        public const string STATUS_LINKED = "有反链";
        public const string STATUS_NOLINK = "无反链";
        public const string STATUS_ERROR = "无法访问";

        private SeoViewContent viewContent;
        private SeoFriendLinksContent content;
        private SeoFriendLink friendLink;
        private ListView lvLinks;
        private ToolStrip toolStrip;
        private ToolStripTextBox txtLink;

        public SeoFriendLinksViewControl(SeoViewContent viewContent)
        {
            this.viewContent = viewContent;
            this.content = viewContent.getContent() as SeoFriendLinksContent;
            this.friendLink = FriendLinkManager.GetFriendLink(content.Url);
            InitializeComponent();
            foreach (string link in friendLink.Links)
            {
                lvLinks.Items.Add(new ListViewItem(new string[] { link, "" }));
            }
        }

        void InitializeComponent()
        {
            this.lvLinks = new System.Windows.Forms.ListView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.txtLink = new System.Windows.Forms.ToolStripTextBox();
            this.SuspendLayout();
            // 
            // lvLinks
            // 
            this.lvLinks.Columns.Add("友情链接", 400);
            this.lvLinks.Columns.Add("状态", 100);
            this.lvLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLinks.FullRowSelect = true;
            this.lvLinks.GridLines = true;
            this.lvLinks.Name = "lvLinks";
            this.lvLinks.View = System.Windows.Forms.View.Details;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.txtLink.Width = 300;
            this.toolStrip.Items.Add(new ToolStripLabel("网址："));
            this.toolStrip.Items.Add(this.txtLink);
            this.toolStrip.Items.Add(new ToolStripButton("添加", null, new EventHandler(this.btnAdd_Click)));
            this.toolStrip.Items.Add(new ToolStripButton("删除", null, new EventHandler(this.btnDelete_Click)));
            this.toolStrip.Items.Add(new ToolStripButton("检查", null, new EventHandler(this.btnCheck_Click)));
            // 
            // SeoFriendLinksViewControl
            // 
            this.Controls.Add(this.lvLinks);
            this.Controls.Add(this.toolStrip);
            this.Name = "SeoFriendLinksViewControl";
            this.Size = new System.Drawing.Size(656, 451);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a partner address to the host's list and saves it; a known address is not added twice.
        /// </summary>
        public void AddLink(string link)
        {
            if (link == "" || friendLink.Links.Contains(link))
            {
                return;
            }
            friendLink.Links.Add(link);
            friendLink.Save();
            lvLinks.Items.Add(new ListViewItem(new string[] { link, "" }));
        }

        /// <summary>
        /// Whether the partner page at friendUrl links to host (or, for a root domain or its www
        /// host, to either form).
        /// </summary>
        public static string CheckBackLink(string friendUrl, string host)
        {
            if (!friendUrl.ToLower().StartsWith("http"))
            {
                friendUrl = "http://" + friendUrl;
            }
            string html = CachedHtmlGetter.GetUrlContent(friendUrl);
            if (string.IsNullOrEmpty(html))
            {
                return STATUS_ERROR;
            }
            host = host.ToLower();
            string root = DomainHelper.GetRootDomain(host);
            bool www = host == root || host == "www." + root;
            foreach (string[] row in SeoLinksViewControl.GetLinks(html, friendUrl))
            {
                string linkHost = new Uri(row[1]).Host.ToLower();
                if (linkHost == host || www && (linkHost == root || linkHost == "www." + root))
                {
                    return STATUS_LINKED;
                }
            }
            return STATUS_NOLINK;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddLink(txtLink.Text.Trim());
            txtLink.Text = "";
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvLinks.SelectedItems)
            {
                friendLink.Links.Remove(item.Text);
                lvLinks.Items.Remove(item);
            }
            friendLink.Save();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvLinks.Items)
            {
                ListViewItem current = item;
                current.SubItems[1].Text = "检查中...";
                Thread thread = new Thread(delegate()
                {
                    string status = CheckBackLink(current.Text, friendLink.Host);
                    BeginInvoke(new MethodInvoker(delegate { current.SubItems[1].Text = status; }));
                });
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
