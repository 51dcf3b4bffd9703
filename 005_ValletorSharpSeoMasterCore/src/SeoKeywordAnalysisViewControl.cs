using System;
using System.Threading;
using System.Windows.Forms;
using Wintellect.PowerCollections;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Page keyword analysis: the words of the page's text (KeywordHitsCounter), most frequent
    /// first. The page is read on a worker thread.
    /// </summary>
    public class SeoKeywordAnalysisViewControl : UserControl
    {
        private SeoViewContent viewContent;
        private SeoKeywordAnalysisContent content;
        private ListView lvHits;
        private Label lblInfo;

        public SeoKeywordAnalysisViewControl(SeoViewContent viewContent)
        {
            this.viewContent = viewContent;
            this.content = viewContent.getContent() as SeoKeywordAnalysisContent;
            InitializeComponent();
            lblInfo.Text = "正在分析 " + content.Url + " ...";
        }

        /// <summary>
        /// The page is read once the control is first shown, so the result can be posted to it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Thread thread = new Thread(new ThreadStart(LoadHits));
            thread.IsBackground = true;
            thread.Start();
        }

        void InitializeComponent()
        {
            this.lvHits = new System.Windows.Forms.ListView();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvHits
            // 
            this.lvHits.Columns.Add("关键词", 240);
            this.lvHits.Columns.Add("出现次数", 80);
            this.lvHits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHits.FullRowSelect = true;
            this.lvHits.GridLines = true;
            this.lvHits.Name = "lvHits";
            this.lvHits.View = System.Windows.Forms.View.Details;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Height = 20;
            // 
            // SeoKeywordAnalysisViewControl
            // 
            this.Controls.Add(this.lvHits);
            this.Controls.Add(this.lblInfo);
            this.Name = "SeoKeywordAnalysisViewControl";
            this.Size = new System.Drawing.Size(656, 451);
            this.ResumeLayout(false);
        }

        void LoadHits()
        {
            OrderedSet<KeywordHit> hits = KeywordHitsCounter.GetHits(CachedHtmlGetter.GetUrlContent(content.Url), null);
            BeginInvoke(new MethodInvoker(delegate
            {
                lvHits.BeginUpdate();
                foreach (KeywordHit hit in hits)
                {
                    lvHits.Items.Add(new ListViewItem(new string[] { hit.Term, hit.Count.ToString() }));
                }
                lvHits.EndUpdate();
                lblInfo.Text = content.Url + "：共 " + hits.Count + " 个关键词。";
            }));
        }
    }
}
