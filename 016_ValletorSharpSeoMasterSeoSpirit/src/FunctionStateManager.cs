using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Valletor.ValmeTro.Measure;
using System.Collections.Generic;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class FunctionStateManager
    {
        /// <summary>
        /// The measures each function button shows on the site's page; 概要 shows them all.
        /// </summary>
        private static readonly Dictionary<string, string[]> functionMeasures = new Dictionary<string, string[]>
        {
            { "关键词", new string[] { "网站关键词", "网站关键字排名", "百度关键字指数", "关键词访问量" } },
            { "友链", new string[] { "友链跟踪", "外链数量", "反向链接总数", "PR输出值", "内链有效性" } },
            { "流量", new string[] { "网站流量统计", "关键词访问量" } },
            { "防篡改", new string[] { "防篡改监控" } },
        };

        /// <summary>
        /// The commands on each function's page (scheme, then link text); 概要 has those of every function.
        /// </summary>
        private static readonly Dictionary<string, string[]> functionCommands = new Dictionary<string, string[]>
        {
            { "概要", new string[] { "refresh", "刷新", "whois", "域名信息查询", "seoanalysis", "域名分析", "extraimgfromcss", "css中的图片", "sitebookstrace", "收录走势" } },
            { "关键词", new string[] { "selectse", "查询关键词排名", "keywordsort", "关键词排序", "keyworddataexport", "导出关键词数据", "keyworddig", "长尾关键词挖掘", "keywordhot", "热门关键词", "pagekeywordthickness", "关键词密度", "pageanalyzed", "网页分词", "keywordedit", "编辑关键词", "pagekeyword", "网页关键词", "rankedkeyword", "已排名关键词" } },
            { "友链", new string[] { "addfriendlink", "添加友链", "addfriendlinkbatch", "批量添加友链", "clearfriendlink", "清空友链", "prdlcheck", "PR和死链检查", "autoextractfriendlink", "自动提取友链" } },
            { "流量", new string[] { "hackaccess", "广告投放管理", "statsetup", "设置网站统计账户", "todaysearchedkeyword", "今日搜索关键词", "reverselinktrace", "来路关键词" } },
            { "防篡改", new string[] { "tamperproofeditwatchpoint", "添加监测目标", "tamperproofoption", "防篡改选项" } },
        };

        private ButtonWithStyle currentButton;
        private UIContext context;
        private SeoFunction currentFunction;
        public SeoFunction CurrentFunction
        {
            get { return currentFunction; }
        }
        public FunctionStateManager(UIContext context)
            : this()
        {
            this.context = context;
        }

        /// <summary>
        /// Whether the page of the checked function shows a measure of that kind.
        /// </summary>
        public bool Shows(string measureName)
        {
            string[] kinds;
            return currentButton == null || !functionMeasures.TryGetValue(currentButton.Tag.ToString(), out kinds) || Array.IndexOf(kinds, measureName) >= 0;
        }

        /// <summary>
        /// The commands on the page of the checked function, as in functionCommands.
        /// </summary>
        public List<string> Commands()
        {
            string function = currentButton == null ? "概要" : currentButton.Tag.ToString();
            List<string> commands = new List<string>();
            foreach (KeyValuePair<string, string[]> f in functionCommands)
            {
                if (function == "概要" || f.Key == function)
                    commands.AddRange(f.Value);
            }
            return commands;
        }

        public void OnSiteChanged(SiteInfo site)
        {
            this.context.MainForm.ShowSitePage(site);
        }

        public void Reload()
        {
            if (this.context.Current != null)
                this.context.MainForm.ShowSitePage(this.context.Current);
        }

        private void SelectFunction(ButtonWithStyle btn)
        {
            currentButton = btn;
            Reload();
        }

        public void ButtonClick(object sender, EventArgs e)
        {
            ButtonWithStyle btn=sender as ButtonWithStyle;
            if(btn==null)
                return;
            // The toolbox button drops down the toolbox's windows.
            if (btn.Tag.ToString() == "工具箱")
            {
                this.context.MainForm.ShowToolbox(btn);
                return;
            }
            // Clicking a button that is already checked jumps to the overview page instead of
            // selecting the function again.
            if (btn.State == ButtonState.Checked)
            {
                foreach (Control c in btn.Parent.Controls)
                {
                    if ("概要".Equals(c.Tag))
                        btn = (ButtonWithStyle)c;
                }
            }
            // Walks the function buttons from the last to the first. The button whose Tag matches
            // the clicked one's is checked, and every other one is unchecked. btn.Tag must be non-null.
            Control.ControlCollection views = btn.Parent.Controls;
            for (int i = views.Count - 1; i >= 0; i--)
            {
                ButtonWithStyle view = views[i] as ButtonWithStyle;
                if (view == null || view.Tag == null)
                    continue;
                view.State = Convert.ToString(view.Tag) == btn.Tag.ToString() ? ButtonState.Checked : ButtonState.Normal;
            }
            this.SelectFunction(btn);
        }
    }
    public class KeywordEditSchemaCommand : SchemaCommand
    {

        public override void Run(Uri url, UIContext context)
        {
            context.MainForm.KeywordEdit();
        }

        public override string Schema
        {
            get { return "keywordedit"; }
        }
    }

    public class KeywordDataExportSchemaCommand : SchemaCommand
    {

        public override void Run(Uri url, UIContext context)
        {
            if (context.Current == null)
                return;
            FolderBrowserDialog select = new FolderBrowserDialog();
            if (select.ShowDialog(context.MainForm) != DialogResult.OK)
                return;
            string path = select.SelectedPath;

            // Builds the export name from the host plus the long date and time. Colons and
            // slashes become dashes and backslashes are removed, so a time such as 12:30:05
            // becomes 12-30-05.
            string s = context.Current.Host +"_"+ DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString();
            s=s.Replace(":","-");
            s=s.Replace("/","-");
            s=s.Replace("\\","");
            s = System.IO.Path.Combine(path, s);
            // One line per keyword measure of the site: its kind, its keyword and its last value.
            System.Text.StringBuilder csv = new System.Text.StringBuilder();
            foreach (MeasureItem mi in context.MainForm.StatForm.MeasureManager.MeasureItemList)
            {
                if (mi.Host == context.Current.Host && Array.IndexOf(new string[] { "网站关键字排名", "百度关键字指数", "关键词访问量" }, mi.Name) >= 0)
                    csv.AppendLine(mi.Name + "," + mi.Param.Serialize() + "," + (mi.MeasureValue == null ? "" : mi.MeasureValue.Value));
            }
            System.IO.File.WriteAllText(s + ".csv", csv.ToString(), System.Text.Encoding.UTF8);
            CompletedEvent("关键词数据已导出到 " + s + ".csv");
        }

        public override string Schema
        {
            get { return "keyworddataexport"; }
        }
    }
    public class KeywordSortSchemaCommand : SchemaCommand
    {

        public override void Run(Uri url, UIContext context)
        {
            if (string.IsNullOrEmpty(context.Current?.Keywordlist))
                return;
            List<string> keywords=new List<string>(context.Current.Keywordlist.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            // Sorting happens before the confirmation, but nothing is stored unless the user
            // presses OK.
            keywords.Sort(delegate(string a, string b) { return string.Compare(a, b); });
            if (MessageBox.Show("您确定要对关键词进行排序？排序后可能导致曾经作的关联信息丢失。", "警告", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            string[] ss=keywords.ToArray();
            context.Current.Keywordlist = string.Join("\r\n",ss);
            context.MainForm.StatForm.SiteManager.Save();
            context.ReLoad();
        }

        public override string Schema
        {
            get { return "keywordsort"; }
        }
    }

    public class SelectSESchemaCommand : SchemaCommand
    {
        /// <summary>
        /// Queries the ranks of the keyword the link names (after '#'; all keywords when none)
        /// for the current site.
        /// </summary>
        public override void Run(Uri url, UIContext context)
        {
            if (context.Current == null)
                return;
            string keyword = Uri.UnescapeDataString(url.Fragment.TrimStart('#'));
            foreach (MeasureItem mi in context.MainForm.StatForm.MeasureManager.MeasureItemList.ToArray())
            {
                // Each rank is queried in the background; its value goes to the site's page when it comes.
                if (mi.Host == context.Current.Host && mi.Name == "网站关键字排名" && (keyword.Length == 0 || mi.Param.Serialize().EndsWith("|" + keyword)))
                    context.MainForm.StatForm.MeasureManager.RefreshMeasure(mi.Key);
            }
        }

        public override string Schema
        {
            get { return "selectse"; }
        }
    }
    public class RemoveKeywordSchemaCommand : SchemaCommand
    {

        public override void Run(Uri url, UIContext context)
        {
            if (context.Current == null || string.IsNullOrEmpty(context.Current.Keywordlist))
                return;
            if (MessageBox.Show("您确定要批量删除所选的关键词吗？", "警告", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            // The keywords the link names (comma-separated) leave the site's list and their
            // measures leave the engine; then the view is refreshed.
            List<string> selected = new List<string>(Uri.UnescapeDataString(context.Argument).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> keywords = new List<string>(context.Current.Keywordlist.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            keywords.RemoveAll(k => selected.Contains(k));
            context.Current.Keywordlist = string.Join("\r\n", keywords.ToArray());
            context.MainForm.StatForm.MeasureManager.MeasureItemList.RemoveAll(mi => mi.Host == context.Current.Host && selected.Exists(k => mi.Param.Serialize() == k || mi.Param.Serialize().EndsWith("|" + k)));
            context.MainForm.StatForm.SiteManager.Save();
            context.ReLoad();
        }

        public override string Schema
        {
            get { return "removekeyword"; }
        }
    }
}
