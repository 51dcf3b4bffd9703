/*
 * Turns navigation in the start page browser pane into commands. Every navigation is cancelled,
 * and the URL's prefix picks an action: refreshing the view, publishing or running expressions for
 * a column or group, setting the records reload flag, opening a site file, listing its columns as
 * JSON, publishing or preparing a whole site, or opening the publish form. Branches that take a
 * site file name resolve it against CollectorSetting.SiteFolder and pass it through
 * IsUnderSiteFolder before loading it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using ICSharpCode.SharpDevelop.BrowserDisplayBinding;
using ICSharpCode.SharpDevelop.Gui;

using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    public partial class StartPageScheme : DefaultSchemeExtension
    {
        public override void InterceptNavigate(HtmlViewPane pane, WebBrowserNavigatingEventArgs e)
        {
            // Set before any branch, so an early return or an unknown prefix still leaves the pane
            // where it is.
            e.Cancel = true;
            string url = e.Url.ToString().Replace(@"%3A", ":").Replace(@"%2F", @"/");

            if (url.StartsWith(@"startpage://"))
            {
                RefreshView(pane);
            }

            else if (url.StartsWith(@"publish://column/"))
            {
                // 发布 

                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 3) return;

                // A new column that has only its Id set.
                SiteColumn column = new SiteColumn();
                column.Id = ss[2];
                column.PublishMe();
            }

            else if (url.StartsWith(@"reload://reload/"))
            {
                // Only sets the static flag and does not change the view.
                RecordsForm.NeedReload = true;
            }

            else if (url.StartsWith(@"expression://column/"))
            {
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 3) return;

                SiteColumn column = new SiteColumn();
                column.Id = ss[2];
                column.ExecExpression();
            }

            else if (url.StartsWith(@"publish://group/"))
            {
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 3) return;

                string id = ss[2];

                PublishModule.PublishGroup(id);
            }

            else if (url.StartsWith(@"expression://group/"))
            {
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 3) return;

                string id = ss[2];

                Group.ExecExpression(id);
            }

            else if (url.StartsWith(@"third://refetch/"))
            {
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 3) return;

                string id = ss[2];
                SiteColumn column = new SiteColumn();
                column.Id = id;
                column.ExecExpression();
            }

            else if (url.StartsWith(@"interface://site/edit/"))
            {
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 4) return;

                string siteName = ss[3];
                string siteFile = Path.Combine(CollectorSetting.SiteFolder, siteName + ".xml");
                // A name such as "..\x" resolves outside the site folder and is rejected before
                // the file is checked.
                if (!IsUnderSiteFolder(siteFile)) return;
                if (File.Exists(siteFile))
                {
                    PopupMdi("edit", siteFile);
                }
            }
            else if (url.StartsWith(@"get://site/columns/"))
            {
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 4) return;

                string siteName = ss[3];
                string siteFile = Path.Combine(CollectorSetting.SiteFolder, siteName + ".xml");
                if (!IsUnderSiteFolder(siteFile)) return;
                if (File.Exists(siteFile))
                {
                    CollectorSite cs = new CollectorSite();
                    cs.LoadXml(siteFile);

                    // Maps each column's Page.Id to its Name, and the serialized object is shown
                    // through PopupMdi as "output".
                    XmlRpc.JsonObject col = new XmlRpc.JsonObject();
                    foreach (var item in cs.Columns)
                    {
                        col.Add(item.Page.Id, item.Name);
                    }

                    PopupMdi("output", XmlRpc.JsonEx.Serialize(col));
                }
            }


            else if (url.StartsWith(@"action://site/publish/"))
            {
                // 发布站点
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                // Here ss[3] is used as the full file name, with no ".xml" added.
                string siteFile = Path.Combine(CollectorSetting.SiteFolder, ss[3]);
                if (!IsUnderSiteFolder(siteFile)) return;
                if (!File.Exists(siteFile)) return;

                CollectorSite cs = new CollectorSite();
                cs.LoadXml(siteFile);

                try
                {
                    // Reads the site cookies "artcount[0]", "artcount[1]" and so on, and stops at
                    // the first one that is missing or not an integer. With artcount[0]=5,
                    // artcount[1]=10 and no artcount[2], each matched column is published once
                    // with 5 and then once with 10.
                    int start = 0;
                    bool parse = false;
                    while (true)
                    {
                        string key = "artcount[" + start + "]";

                        int number = 0;
                        // A missing key gives TryParse an empty string, which fails and ends the
                        // loop.
                        parse = Int32.TryParse(cs.Cookies.ContainsKey(key) ? cs.Cookies[key].ToString() : string.Empty, out number);
                        if (parse == false)
                        {
                            break;
                        }

                        foreach (var s in cs.Columns)
                        {
                            if (!File.Exists(s.ConfigLocation))
                                continue;

                            // The column to publish is the registered scheme whose Domain equals
                            // the site's Name and whose Id matches. Columns with no such scheme
                            // are skipped.
                            SiteColumn column = CollectorSetting.CollectionSchemes.Find(m => m.Domain == cs.Name && m.Id == s.Id);
                            if (column == null)
                            {
                                continue;
                            }

                            Publisher.PublishColumn(column, number);
                        }

                        start++;
                    }
                }
                catch { }
            }


            else if (url.StartsWith(@"action://site/prepare/"))
            {
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                string siteFile = Path.Combine(CollectorSetting.SiteFolder, ss[3]);
                if (!IsUnderSiteFolder(siteFile)) return;
                CollectorSite cs = new CollectorSite();
                cs.LoadXml(siteFile);

                try
                {
                    foreach (SiteColumn column in cs.Columns)
                    {
                        if (File.Exists(column.ConfigLocation) == false) continue;

                        // Each column's saved HTML page, named after its Id, in the
                        // CollectorSetting.Column folder.
                        string colicon = Tools.CombinePath(CollectorSetting.Column, column.Id + ".html");
                        if (File.Exists(colicon) == false) continue;

                        using (StreamReader sr = new StreamReader(colicon, Encoding.UTF8))
                        {
                            string html = sr.ReadToEnd();
                            CollectMapping cm = new CollectMapping();
                            // The same HTML is mapped twice, once for "topic" and once for "page".
                            // Each result maps a key to a list of strings.
                            var dic = cm.GetMappingLink(html,
                                "topic",
                                true);

                            var dic2 = cm.GetMappingLink(html,
                                "page",
                                null);

                            // If either mapping is empty, the column's stored topics are left as
                            // they are, because DeleteColumn is only reached after this check.
                            if (dic.Count == 0 || dic2.Count==0)
                            {
                                continue;
                            }

                            SiteColumnTopics sct = new SiteColumnTopics();
                            sct.ColumnId = column.Id;
                            // Stored topics for the column are cleared first, so running prepare
                            // again replaces them instead of adding more.
                            sct.DeleteColumn();

                            foreach (var item in dic.Keys)
                            {
                                List<string> titles = dic[item];
                                // Each topic key is looked up in the page mapping as well; a key
                                // present only in the topic mapping is skipped.
                                if (!dic2.ContainsKey(item)) continue;
                                List<string> refers = dic2[item];

                                // Titles and references are paired by index, and any extras are
                                // dropped: with 3 titles and 2 references, only 2 pairs are added.
                                for (int i = 0; i < System.Math.Min(titles.Count, refers.Count); i++)
                                {
                                    sct.AddKeyTopic(titles[i], refers[i]);
                                }

                            }
                        }
                    }
                }
                catch { }
            }

            else if (url.StartsWith(@"interface://site/column/"))
            {
                // 发布站点
                string[] ss = url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 4) return;

                string siteFile = Path.Combine(CollectorSetting.SiteFolder, ss[3]);
                if (!IsUnderSiteFolder(siteFile)) return;
                if (!File.Exists(siteFile)) return;

                // This branch loads the site through the constructor that takes the file path, and
                // stops if the site has no columns.
                CollectorSite cs = new CollectorSite(siteFile);
                if (cs.Columns.Count == 0) return;

                // Set before the form opens.
                CollectorSetting.WorkingCollector = cs.Name;

                PublishForm pf = new PublishForm();
                pf.ShowList();
                // The form is shown without blocking, as an MDI child of the workbench main
                // window.
                pf.MdiParent = WorkbenchSingleton.MainForm;
                pf.Show();

                return;
            }

        }
        public override void GoHome(HtmlViewPane pane)
        {
            this.RefreshView(pane);
        }

        /// <summary>
        /// Resolves both paths to absolute form and tests whether the file lies inside the site
        /// folder, ignoring case. A trailing separator is added to the root, so "C:\Sites" does not
        /// match "C:\SitesOld\a.xml". An empty SiteFolder means the current directory, and any
        /// exception during resolution gives false.
        /// </summary>
        private static bool IsUnderSiteFolder(string file)
        {
            try
            {
                string folder = CollectorSetting.SiteFolder;
                string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(file);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
    }
}
