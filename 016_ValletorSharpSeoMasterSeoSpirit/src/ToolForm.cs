using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The plain shape of the main window's keyword and toolbox windows: an address (the current
    /// site's homepage to begin with), keywords where the tool reads them, a query button and a
    /// result list filled from the fetched pages.
    /// </summary>
    public abstract class ToolForm : DotNetMagicForm
    {
        protected readonly StatForm statForm;
        protected readonly TextBox txtInput = new TextBox();
        protected readonly TextBox txtKeyword = new TextBox();
        protected readonly ListView lvResult = new ListView();

        protected ToolForm(StatForm statForm, string title, string inputLabel, string keywordLabel, params string[] columns)
        {
            this.statForm = statForm;
            Text = title;
            ClientSize = new System.Drawing.Size(560, 400);
            Label lblInput = new Label();
            lblInput.Text = inputLabel;
            lblInput.SetBounds(8, 12, 80, 20);
            txtInput.SetBounds(90, 10, 370, 20);
            Button btnQuery = new Button();
            btnQuery.Text = "查询";
            btnQuery.SetBounds(470, 8, 80, 24);
            btnQuery.Click += delegate { RunQuery(); };
            Controls.Add(lblInput);
            Controls.Add(txtInput);
            Controls.Add(btnQuery);
            int top = 40;
            if (keywordLabel != null)
            {
                Label lblKeyword = new Label();
                lblKeyword.Text = keywordLabel;
                lblKeyword.SetBounds(8, 42, 80, 20);
                txtKeyword.SetBounds(90, 40, 370, 20);
                Controls.Add(lblKeyword);
                Controls.Add(txtKeyword);
                top = 70;
            }
            lvResult.SetBounds(8, top, 544, 392 - top);
            lvResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvResult.View = View.Details;
            lvResult.FullRowSelect = true;
            foreach (string column in columns)
            {
                lvResult.Columns.Add(column, 540 / columns.Length);
            }
            Controls.Add(lvResult);
            AcceptButton = btnQuery;
            SiteInfo site = Program.MainForm == null ? null : Program.MainForm.CurrentSite;
            if (site != null)
            {
                txtInput.Text = DefaultInput(site);
                txtKeyword.Text = string.Join(",", SiteKeywords(site).ToArray());
            }
        }

        /// <summary>
        /// What the address box holds for the current site.
        /// </summary>
        protected virtual string DefaultInput(SiteInfo site)
        {
            return site.Url;
        }

        /// <summary>
        /// Fills the list from the input; an empty input is refused, a failed fetch is shown.
        /// </summary>
        public void RunQuery()
        {
            lvResult.Items.Clear();
            string input = txtInput.Text.Trim();
            if (input.Length == 0)
            {
                MessageBox.Show(this, "请输入要查询的内容", Text);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                Query(input, Split(txtKeyword.Text));
                if (lvResult.Items.Count == 0)
                {
                    MessageBox.Show(this, "没有查到数据", Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected abstract void Query(string input, List<string> keywords);

        protected void AddRow(params object[] values)
        {
            string[] texts = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                texts[i] = Convert.ToString(values[i]);
            }
            lvResult.Items.Add(new ListViewItem(texts));
        }

        /// <summary>
        /// An address typed without its scheme is taken as http.
        /// </summary>
        protected static string ToUrl(string input)
        {
            return input.Contains("://") ? input : "http://" + input;
        }

        /// <summary>
        /// The words of a list typed with commas, spaces or one a line.
        /// </summary>
        public static List<string> Split(string text)
        {
            List<string> words = new List<string>();
            foreach (string w in (text ?? "").Split(new char[] { ',', '，', ' ', '\r', '\n', Valletor.ValmeTro.Dal.Constant.SpliterChar }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!words.Contains(w.Trim()))
                {
                    words.Add(w.Trim());
                }
            }
            return words;
        }

        /// <summary>
        /// The keywords the user gave the site, else those taken from its pages.
        /// </summary>
        public static List<string> SiteKeywords(SiteInfo site)
        {
            return Split(site.SiteKeywordFinal);
        }

        /// <summary>
        /// The text a visitor reads: tags, scripts and styles removed, entities decoded.
        /// </summary>
        protected static string PageText(string html)
        {
            string text = Regex.Replace(html, "<(script|style)[^>]*>.*?</\\1>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = HttpUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", " "));
            return Regex.Replace(text, "\\s+", " ").Trim();
        }

        /// <summary>
        /// The content of the named meta tag ("" when the page has none).
        /// </summary>
        protected static string Meta(string html, string name)
        {
            Match m = Regex.Match(html, "<meta[^>]+name\\s*=\\s*[\"']?" + name + "[\"']?[^>]*content\\s*=\\s*[\"']([^\"']*)", RegexOptions.IgnoreCase);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : "";
        }

        /// <summary>
        /// The texts of the page's elements of that tag.
        /// </summary>
        protected static string Tag(string html, string tag)
        {
            List<string> texts = new List<string>();
            foreach (Match m in Regex.Matches(html, "<" + tag + "[^>]*>(.*?)</" + tag + ">", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                texts.Add(PageText(m.Groups[1].Value));
            }
            return string.Join(" ", texts.ToArray());
        }

        protected static int Count(string text, string keyword)
        {
            int count = 0;
            for (int i = text.IndexOf(keyword, StringComparison.OrdinalIgnoreCase); i >= 0; i = text.IndexOf(keyword, i + keyword.Length, StringComparison.OrdinalIgnoreCase))
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// The share of the page text the keyword takes, in percent.
        /// </summary>
        protected static double Density(string text, string keyword)
        {
            return text.Length == 0 ? 0 : Math.Round(Count(text, keyword) * keyword.Length * 100.0 / text.Length, 2);
        }
    }
}
