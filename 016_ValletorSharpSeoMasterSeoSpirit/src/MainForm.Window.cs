using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Valletor.ValmeTro.Measure;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The main window's site display: the site tree, one tab per site, the current site's page,
    /// and its joins to the measure engine.
    /// </summary>
    public partial class MainForm
    {
        private string IntType;
        private string HostBak;
        private int ScrollToVertical;
        private FormDispatcher formDispatcher;

        public FormDispatcher FormDispatcher
        {
            get { return formDispatcher; }
        }

        /// <summary>
        /// Creates the window's context and site list window and joins the engine's events.
        /// </summary>
        private void JoinWindow()
        {
            MeasureKinds.Register();
            this.uicontext = new UIContext(this);
            this.uicontext.Browser = this.webBrowser;
            this.uicontext.CompletedEvent = delegate(string message) { this.statusPanel1.Text = message; };
            this.StateManager = new FunctionStateManager(this.uicontext);
            this.OnSiteChanged += this.StateManager.OnSiteChanged;
            foreach (Crownwood.DotNetMagic.Controls.ButtonWithStyle btn in new Crownwood.DotNetMagic.Controls.ButtonWithStyle[] { btnStat, btnKeywordRank, btnFriendLink, btnWebStat, btnTamperproof, btnToolbox })
            {
                btn.Tag = btn.Text;
                btn.Click += this.StateManager.ButtonClick;
            }
            this.webBrowser.Navigating += delegate(object sender, WebBrowserNavigatingEventArgs e)
            {
                SchemaCommand command = e.Url == null ? null : SchemaCommand.Find(e.Url.Scheme);
                if (command != null)
                {
                    e.Cancel = true;
                    command.Execute(e.Url, this.uicontext);
                }
            };
            this.formDispatcher = new FormDispatcher(this);
            this.sitelistForm = new SiteListForm();
            this.menuAutoRun.Checked = Properties.Settings.Default.AutoRun;
            this.menuPopupOnChange.Checked = Properties.Settings.Default.PopupOnChange;
            this.menuFlashOnChange.Checked = Properties.Settings.Default.FlashOnChange;
            this.menuIntelliChart.Checked = Properties.Settings.Default.IntelliChartDisplay;
            MeasureFactory.MeasureStateChanged += delegate(MeasureItem mi, MeasureState oldState, MeasureState newState)
            {
                // The value's html goes to its place on the site's page (written by timerUpdateHtml).
                if (newState == MeasureState.成功 && mi.MeasureValue != null)
                {
                    this.uicontext.AddTagHtml(mi.Param.Site, mi.TagName, mi.GetMeasureValueHtml(mi.MeasureValue));
                }
                PostToWindow(new MeasureStateEventHandler(OnMeasureStateChanged), mi, oldState, newState);
            };
            MeasureChangeNotifierInstance.Instance.OnMeasureChange += delegate(MeasureChange change)
            {
                PostToWindow(new MeasureChangeEventHandler(OnMeasureChange), change);
            };
        }

        /// <summary>
        /// A change flashes the tray icon when the option says so, then is shown as the window shows changes.
        /// </summary>
        private void OnMeasureChange(MeasureChange change)
        {
            if (Properties.Settings.Default.FlashOnChange)
            {
                timerIcon.Start();
            }
            MeasureChangeNotifierInstance_OnMeasureChange(change);
        }

        /// <summary>
        /// Hands an engine event (from a refresh thread) to the window's thread; a window that is
        /// closed by then takes none.
        /// </summary>
        private void PostToWindow(Delegate handler, params object[] args)
        {
            try
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(handler, args);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Shows the site tree and one tab per site, and makes the site (or the first one) current;
        /// with reload its page is shown again.
        /// </summary>
        public void DispatCurrentSite(SiteInfo site, bool reload)
        {
            List<SiteInfo> sites = StatForm.SiteManager.SiteList;
            ShowSiteMenuTree();
            foreach (Crownwood.DotNetMagic.Controls.TabPage tp in new List<Crownwood.DotNetMagic.Controls.TabPage>(tabSites.TabPages))
            {
                if (!sites.Contains((SiteInfo)tp.Tag))
                {
                    tabSites.TabPages.Remove(tp);
                }
            }
            foreach (SiteInfo si in sites)
            {
                if (si.Tab == null || !tabSites.TabPages.Contains(si.Tab))
                {
                    si.Tab = new SiteTabPage();
                    si.Tab.Tag = si;
                    tabSites.TabPages.Add(si.Tab);
                }
                si.Tab.Title = si.Name;
            }
            if (site == null || !sites.Contains(site))
            {
                site = sites.Count > 0 ? sites[0] : null;
            }
            bool changed = site != CurrentSite;
            CurrentSite = site;
            if (site == null)
            {
                webBrowser.DocumentText = "";
                return;
            }
            site.WebBrowser = webBrowser;
            site.Tab.Selected = true;
            if (changed && OnSiteChanged != null)
            {
                OnSiteChanged(site);
            }
            else if (reload || changed)
            {
                ShowSitePage(site);
            }
        }

        /// <summary>
        /// The site's page: the links of the checked function's commands, then each of its measures
        /// with the html of its value, in an element whose key attribute is the measure's tag
        /// (UIContext.UpdateTags writes new values there), and the links that act on the friend link,
        /// keyword or watch point of a row; only the measures of the checked function button.
        /// Returns the page written.
        /// </summary>
        public string ShowSitePage(SiteInfo site)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><head><meta charset=\"utf-8\"><title>").Append(HttpUtility.HtmlEncode(site.Name)).Append("</title></head><body>");
            sb.Append("<h3>").Append(HttpUtility.HtmlEncode(site.Name + " (" + site.Host + ")")).Append("</h3><p>");
            List<string> commands = StateManager.Commands();
            for (int i = 0; i < commands.Count; i += 2)
            {
                sb.Append(CommandLink(commands[i] + ":", commands[i + 1]));
            }
            sb.Append("</p><table>");
            foreach (MeasureItem mi in StatForm.MeasureManager.MeasureItemList)
            {
                if (mi.Host != site.Host || !StateManager.Shows(mi.Name))
                {
                    continue;
                }
                sb.Append("<tr><td>").Append(HttpUtility.HtmlEncode(mi.Description)).Append("</td><td key=\"").Append(HttpUtility.HtmlAttributeEncode(mi.TagName)).Append("\">");
                sb.Append(mi.MeasureValue == null ? "" : mi.GetMeasureValueHtml(mi.MeasureValue));
                sb.Append("</td><td>");
                string param = mi.Param.Serialize();
                if (mi.Name == "友链跟踪")
                {
                    sb.Append(CommandLink("editfriendlink:" + param, "编辑")).Append(CommandLink("deletefriendlink:" + param, "删除"));
                }
                else if (mi.Name == "网站关键字排名")
                {
                    string keyword = Uri.EscapeDataString(param.Substring(param.IndexOf('|') + 1));
                    sb.Append(CommandLink("selectse:#" + keyword, "查询排名")).Append(CommandLink("removekeyword:" + keyword, "删除"));
                }
                sb.Append("</td></tr>");
                if (mi.Name == "防篡改监控")
                {
                    // The site's watch points, one row each.
                    foreach (Tamperproof.WatchPoint wp in Tamperproof.TamperproofManager.Instance.GetTamperproof(site.ID).WatchPointList)
                    {
                        sb.Append("<tr><td>").Append(HttpUtility.HtmlEncode(wp.Url)).Append("</td><td>").Append(wp.WatchType).Append("</td><td>");
                        sb.Append(CommandLink("tamperproofeditwatchpoint:" + wp.ID, "编辑")).Append(CommandLink("tamperproofviewillegalwatchpoint:" + wp.ID, "查看篡改"));
                        sb.Append(CommandLink("tamperproofdeletewatchpoint:" + wp.ID, "删除")).Append("</td></tr>");
                    }
                }
            }
            sb.Append("</table></body></html>");
            webBrowser.DocumentText = sb.ToString();
            return sb.ToString();
        }

        private static string CommandLink(string href, string text)
        {
            return "<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + HttpUtility.HtmlEncode(text) + "</a> ";
        }

        /// <summary>
        /// Drops down the toolbox's windows below the button.
        /// </summary>
        public void ShowToolbox(Control button)
        {
            工具箱ToolStripMenuItem.DropDown.Show(button, new Point(0, button.Height));
        }

        /// <summary>
        /// Saves the friend links; the current site's tracking measures follow them and its page is drawn again.
        /// </summary>
        public void SaveFriendlink()
        {
            FriendLinkMan.Instance.Save();
            if (CurrentSite != null)
            {
                // The site's tracking items follow its stored links: those of links gone leave.
                List<string> links = FriendLinkMan.Instance.GetSiteFriendLinks(CurrentSite.ID).ConvertAll(l => l.LinkSiteUrl);
                lock (StatForm.MeasureManager.MeasureItemList)
                {
                    StatForm.MeasureManager.MeasureItemList.RemoveAll(mi => mi.Host == CurrentSite.Host && mi.Name == "友链跟踪" && !links.Contains(mi.Param.Serialize()));
                }
                StatForm.DataPreparer.AddSiteMeasures(CurrentSite);
                ShowSitePage(CurrentSite);
            }
        }

        private void menuOption1_Click(object sender, EventArgs e)
        {
            new OptionForm().ShowDialog(this);
            this.menuPopupOnChange.Checked = Properties.Settings.Default.PopupOnChange;
            this.menuFlashOnChange.Checked = Properties.Settings.Default.FlashOnChange;
            this.menuIntelliChart.Checked = Properties.Settings.Default.IntelliChartDisplay;
        }

        /// <summary>
        /// Puts the registration label at the right end of the button bar.
        /// </summary>
        public void CalibrationLabel(Label label)
        {
            EventHandler place = delegate { label.Left = pnlMenu.ClientSize.Width - label.PreferredWidth - 8; };
            label.TextChanged += place;
            pnlMenu.SizeChanged += place;
            place(null, EventArgs.Empty);
        }

        private void OnActionHappened(FunctionIndex index, object arg)
        {
            if (index == FunctionIndex.Exit)
            {
                notifyIcon.Visible = false;
                Properties.Settings.Default.Save();
            }
        }

        private void ChangeWebbrowserHorizontalscroll(WebBrowser browser)
        {
            if (browser.Document != null && browser.Document.Body != null)
            {
                browser.Document.Body.Style = "overflow-x:hidden";
            }
        }

        /// <summary>
        /// A frame in the style colour around the page.
        /// </summary>
        private void UpdatePanelPadding()
        {
            pnlBrowser.Padding = new Padding(VisualStyle == Crownwood.DotNetMagic.Common.VisualStyle.Plain ? 0 : 2);
        }

        private void SetlblVIPBackColor(Color color)
        {
            lblVIP.BackColor = color;
        }

        private int GetScrollToVertical(HtmlDocument document)
        {
            return document == null || document.Body == null ? 0 : document.Body.ScrollTop;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                notifyIcon.Visible = false;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
