using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Valletor.ValmeTro.Measure;
using System.Collections.Generic;
using Valletor.Common.CollectionExtend;
using Valletor.ValmeTro.Core;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class FunctionStateManager
    {
        private ButtonWithStyle currentButton;
        private UIContext context;
        private SeoFunction currentFunction;
        public SeoFunction CurrentFunction
        {
            get { return currentFunction; }
        }
        public FunctionStateManager(UIContext context)
        {
            this.context = context;
        }

        public void OnSiteChanged(SiteInfo site)
        {
            this.context.DocumentForm.TabOnline.RefreshSeoSu();
            if (site.State == SiteState.Browsering)
                this.context.DocumentForm.BrowseHtml(site.HomeUrl);
        }

        public void Reload()
        {
        }

        public void ButtonClick(object sender, EventArgs e)
        {
            ButtonWithStyle btn=sender as ButtonWithStyle;
            if(btn==null)
                return;
            // Clicking a button that is already checked jumps to the overview page instead of
            // selecting the function again.
            if (btn.State == ButtonState.Checked)
            {
                this.context.DocumentForm.FocusPage("概要");
                return;
            }
            // Walks the view menu from the last item to the first. Items whose Tag matches the
            // button's Tag are checked and counted, and every other item is unchecked. btn.Tag
            // must be non-null.
            int idx1 = this.context.DocumentForm.mnuexRightViews.Items.Count - 1;
            for (int i = idx1; i >= 0; i--)
            {

                if (ConvertUtil.ToString(context.DocumentForm.mnuexRightViews.Items[i].Tag) == btn.Tag.ToString())
                {
                    this.context.DocumentForm.mnuexRightViews.Items[i].Checked = true;
                    this.context.DocumentForm.CountClick(btn.Tag.ToString());
                }
                else
                {
                    this.context.DocumentForm.mnuexRightViews.Items[i].Checked = false;
                }
            }
            switch (btn.Tag.ToString())
            {
                case "ViewEdit":
                    //优化指南
                    this.context.DocumentForm.RestoreOrMaximizeRightPage(false);
                    this.context.SeoFunc.SelectFunction(btn);
                    break;
                default:
                    this.context.SeoFunc.SelectFunction(btn);
                    break;
            }
        }
    }
    public class KeywordEditSchemaCommand : SchemaCommand
    {

        public override void Run(Uri url, UIContext context)
        {
        }

        public override string Schema
        {
            get { return ""; }
        }
    }

    public class KeywordDataExportSchemaCommand : SchemaCommand
    {

        public override void Run(Uri url, UIContext context)
        {
            if (context.CurrentSite == null)
                return;
            SelectFileForm select = new SelectFileForm(context.CurrentSite.LocalPath);
            if (select.ShowDialog(context.DocumentForm) != DialogResult.OK)
                return;
            string path = select.SelectedPath;
            bool copyimages = select.CopyImages;

            // Builds the export name from the domain plus the long date and time. Colons and
            // slashes become dashes and backslashes are removed, so a time such as 12:30:05
            // becomes 12-30-05.
            string s = context.CurrentSite.Domain +"_"+ DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString();
            s=s.Replace(":","-");
            s=s.Replace("/","-");
            s=s.Replace("\\","");
            s = path + "\\" + s;
            // The folder receives copies of the site's files. The CSV is written beside it, with
            // the same base name plus ".csv".
            string tgpath = s + "\\";
            if (System.IO.Directory.Exists(tgpath))
            {
                System.IO.Directory.Delete(tgpath);
            }
            System.IO.Directory.CreateDirectory(tgpath);
            foreach (System.IO.FileInfo fi in context.CurrentSite.Storage.Files)
            {
                // Images are skipped unless CopyImages was chosen. The extension is lower-cased
                // first, so ".JPG" is also skipped.
                if (!copyimages && (fi.Extension.ToLower() == ".jpg" || fi.Extension.ToLower() == ".png" || fi.Extension.ToLower() == ".gif"))
                    continue;
                // File.Copy is called without overwrite, into the folder created just above.
                System.IO.File.Copy(fi.FullName, tgpath + fi.Name);
            }
            System.IO.File.WriteAllText(s + ".csv", context.CurrentSite.ExportKeywordStatus());
        }

        public override string Schema
        {
            get { return ""; }
        }
    }
    public class KeywordSortSchemaCommand : SchemaCommand
    {

        public override void Run(Uri url, UIContext context)
        {
            List<string> keywords=new List<string>();
            foreach (Keyword  k in context.CurrentSite.Keywords)
            {
                keywords.Add(k.Word);
            }
            // Sorting happens before the confirmation, but nothing is stored unless the user
            // presses OK.
            keywords.Sort(delegate(string a, string b) { return string.Compare(a, b); });
            if (MessageBox.Show("您确定要对关键词进行排序？排序后可能导致曾经作的关联信息丢失。", "警告", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            string[] ss=keywords.ToArray();
            // The sorted words are re-parsed into new Keyword objects. Storage is updated first,
            // then the in-memory list is refilled from the same array.
            Keyword[] kk = new KeywordParser().GetKeywordsByString(string.Join("\r\n",ss));
            context.CurrentSite.Storage.Execute(RefreshKeywordList.Methods.UPDATE_KEYWORDS, kk);
            context.CurrentSite.Keywords.CopyItems(kk);
        }

        public override string Schema
        {
            get { return ""; }
        }
    }

    public class SelectSESchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            SelectSEForm select = new SelectSEForm(context.CurrentSite);
            if (select.ShowDialog() != DialogResult.OK)
                return;
            switch (select.Action)
            {
                case SelectSEActions.ONCE:
                    for (int i = 0; i < select.SelectedKeys.Length; i++)
                    {
                        // Runs one search query per selected keyword, one after another.
                        context.DocumentForm.SearchQueryService.Query(context.CurrentSite.GetSiteSearchQuery(select.SelectedKeys[i]), context.CurrentSite,false);
                    }
                    break;
                case SelectSEActions.AUTO:
                    // Automatic ranking starts only when the site's query monitor is not running,
                    // so a second run is not started. The URL fragment is passed on without its
                    // leading '#'.
                    if (context.CurrentSite.SearchQueryMonitor.State!=TaskMonitorState.Running)
                        context.AutoGetSERank(url.Fragment.TrimStart('#'));
                    break;
            }
        }

        public override string Schema
        {
            get { return ""; }
        }
    }
    public class RemoveKeywordSchemaCommand : SchemaCommand
    {

        public override void Run(Uri url, UIContext context)
        {
            if (MessageBox.Show("您确定要批量删除所选的关键词吗？", "警告", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            // The same selection is removed from the context, the current list and the site, and
            // then the view is refreshed.
            context.RemoveKeywords(context.DocumentForm.TabOnline.SelectedKeywords);
            context.CurrentKeywordList.Remove(context.DocumentForm.TabOnline.SelectedKeywords);
            context.CurrentSite.RemoveKeyword(context.DocumentForm.TabOnline.SelectedKeywords);
            context.DocumentForm.TabOnline.RefreshSeoSu();
        }

        public override string Schema
        {
            get { return ""; }
        }
    }
}
