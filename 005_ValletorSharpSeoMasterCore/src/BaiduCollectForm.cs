using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Valletor.SharpSeoMaster.Core
{
    /// <summary>
    /// Collects domain lists from Baidu: for every keyword of a UTF-8 word file it reads the first
    /// ten result pages and writes the outside links found into &lt;output&gt;\&lt;n/5000&gt;\&lt;keyword&gt;.txt.
    /// </summary>
    public class BaiduCollectForm : Form
    {
        private Label label1;
        private Label label2;
        private TextBox txtWordFile;
        private TextBox txtOutput;
        private Button btnStart;
        private Label lblStatus;
        private Thread thread;

        public BaiduCollectForm()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWordFile = new System.Windows.Forms.TextBox();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Text = "关键词文件：";
            // 
            // txtWordFile
            // 
            this.txtWordFile.Location = new System.Drawing.Point(100, 15);
            this.txtWordFile.Name = "txtWordFile";
            this.txtWordFile.Size = new System.Drawing.Size(320, 21);
            this.txtWordFile.Text = "c:\\ciku_baidu.txt";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Text = "输出目录：";
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(100, 45);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(320, 21);
            this.txtOutput.Text = "c:\\domainlist_baidu";
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(345, 78);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.Text = "开始";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 83);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(320, 15);
            // 
            // BaiduCollectForm
            // 
            this.ClientSize = new System.Drawing.Size(434, 112);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtWordFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "收集域名信息(Baidu)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaiduCollectForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string WordFile
        {
            get { return txtWordFile.Text; }
        }

        public string OutputPath
        {
            get { return txtOutput.Text; }
        }

        /// <summary>
        /// Every absolute link of the page, one per line, leaving out links back into Baidu.
        /// </summary>
        public string GetUrls(string content, Uri root)
        {
            StringBuilder sb = new StringBuilder();
            Regex reg = new Regex(@"<a[^>]+href=\s*(?:'(?<href>[^']+)'|""(?<href>[^""]+)""|(?<href>[^>\s]+))\s*[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match m in reg.Matches(content))
            {
                try
                {
                    Uri uri = new Uri(root, m.Groups["href"].Value);
                    if (uri.Scheme.StartsWith("http") && !uri.Host.ToLower().EndsWith("baidu.com"))
                    {
                        sb.AppendLine(uri.AbsoluteUri);
                    }
                }
                catch
                {
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs on the worker thread; a keyword that fails gets an empty &lt;keyword&gt;_error.txt.
        /// </summary>
        public void DoSearch(string wordFile, string output)
        {
            string[] words = File.ReadAllLines(wordFile, Encoding.UTF8);
            BaiduSite site = new BaiduSite();
            for (int x = 0; x < words.Length; ++x)
            {
                string word = words[x].Trim();
                if (word == "")
                {
                    continue;
                }
                ShowStatus("(" + (x + 1) + "/" + words.Length + ") " + word);
                try
                {
                    StringBuilder urlList = new StringBuilder();
                    for (int i = 0; i < 10; ++i)
                    {
                        string url = site.GetSearchUrl(word) + "&rn=100&pn=" + (i * 100);
                        urlList.Append(GetUrls(site.GetContent(url, "gb2312", ""), new Uri(url)));
                    }
                    string path = Path.Combine(output, (x / 5000).ToString());
                    Directory.CreateDirectory(path);
                    File.WriteAllText(Path.Combine(path, word + ".txt"), urlList.ToString());
                }
                catch
                {
                    Directory.CreateDirectory(output);
                    File.WriteAllText(Path.Combine(output, word + "_error.txt"), "");
                }
            }
            ShowStatus("完成，共 " + words.Length + " 个关键词。");
        }

        void ShowStatus(string text)
        {
            if (lblStatus.InvokeRequired)
            {
                lblStatus.BeginInvoke(new MethodInvoker(delegate { lblStatus.Text = text; }));
            }
            else
            {
                lblStatus.Text = text;
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!File.Exists(WordFile))
            {
                MessageBox.Show("找不到关键词文件：" + WordFile);
                return;
            }
            btnStart.Enabled = false;
            string wordFile = WordFile;
            string output = OutputPath;
            thread = new Thread(delegate() { DoSearch(wordFile, output); });
            thread.IsBackground = true;
            thread.Start();
        }

        private void BaiduCollectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                thread.Abort();
            }
        }
    }
}
